using UnityEngine;

/// <summary>
/// Pulling the lever checks the three dials and, if all are right, releases the key.
/// </summary>
public class Door034Lever : MonoBehaviour {

	public GameObject[] buttons;
	public RoomController controller;
	private GameManager gameManager; // Crate the variable of gameManager
	public GameObject hand;
	public GameObject key;

	private void Start () {
		// Find the game object with tag and get the script
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Target angles are about 270, 180 and 0 degrees, each within a 10 degree margin, e.g. 265,
	/// 175, 5 fails on the middle dial.
	/// </summary>
	void ControlButtons()
	{
		if(buttons[0].transform.eulerAngles.z > 260.0f)
		{
			if(buttons[0].transform.eulerAngles.z < 280.0f)
			{
				if(buttons[1].transform.eulerAngles.z > 170.0f)
				{
					if(buttons[1].transform.eulerAngles.z < 190.0f)
					{
						// eulerAngles is never negative, so this test always passes; a dial near
						// 360 still fails the next check.
						if(buttons[2].transform.eulerAngles.z >= 0.0f)
						{
							if(buttons[2].transform.eulerAngles.z < 10.0f)
							{
								// Close hand indicator
								controller.tutorialAnimator.SetInteger ("State", 0);
								// Change the sprite
								hand.GetComponent<tk2dSprite>().SetSprite("Hand");
								// Activate the key game object
								key.SetActive(true);
								// Disable the script
								this.enabled = false;
							}
							else
							{
								// Play false sound if hand rotation not correct
								AudioSource.PlayClipAtPoint (gameManager.sndDz, Vector3.zero);
							}
						}
						else
						{
							// Play false sound if hand rotation not correct
							AudioSource.PlayClipAtPoint (gameManager.sndDz, Vector3.zero);
						}
					}
				}
			}
		}
	}

	public void OnDown()
	{
		// Play the sound
		AudioSource.PlayClipAtPoint (gameManager.sndBeep, Vector3.zero);
		// Button position for down
		this.gameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, 230.0f);
		this.gameObject.transform.localPosition = new Vector3(-0.93f, -0.44f, 0.0f);
		// The dials are checked only on pulling down, not on release.
		ControlButtons ();
	}

	public void OnUp()
	{
		// Play the sound
		AudioSource.PlayClipAtPoint (gameManager.sndClick, Vector3.zero);
		// Button position for up
		this.gameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, 330.0f);
		this.gameObject.transform.localPosition = new Vector3(-1.04f, 0.45f, 0.0f);
	}

	void Update () {
		// Tutorial steps run only while the third dial is still clickable.
		if(buttons[2].collider.enabled == true)
		{
			if(buttons[0].transform.eulerAngles.z > 260.0f)
			{
				if(buttons[0].transform.eulerAngles.z < 280.0f)
				{
					// Show hand indicator
					controller.tutorialAnimator.SetInteger("State", 3);
					if(buttons[1].transform.eulerAngles.z > 170.0f)
					{
						if(buttons[1].transform.eulerAngles.z < 190.0f)
						{
							// Show hand indicator
							controller.tutorialAnimator.SetInteger("State", 4);
							if(buttons[2].transform.eulerAngles.z >= 0.0f)
							{
								if(buttons[2].transform.eulerAngles.z < 10.0f)
								{
									// Show hand indicator
									controller.tutorialAnimator.SetInteger("State", 5);	
								}
							}
						}
					}
				}
				else
				{
					// Show hand indicator
					controller.tutorialAnimator.SetInteger("State", 2);
				}
			}
			else
			{
				// Show hand indicator
				controller.tutorialAnimator.SetInteger("State", 2);
			}
		}
	}
}
