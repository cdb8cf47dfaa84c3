/*
 * Swings the cop's stick back and forth until every graffiti is gone. CheckGraffity is called
 * after each wipe. It points the tutorial at the first graffiti still active, and once all four
 * are inactive it fades out the stick, hand and cop and opens the door.
 */
using UnityEngine;

public class Door094Cop : MonoBehaviour {

	public GameObject[] graffity;
	private bool isUsed;
	public GameObject hand;
	public GameObject cop;
	private GameManager gameManager;
	public RoomController controller;

	void Start () 
	{
		RotateStick();
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	private void RotateStick() 
	{
		LeanTween.rotateZ(gameObject, 20.0f, 0.7f).setOnComplete(() => 
		                  {
			LeanTween.rotateZ(gameObject, -5.0f, 0.7f).setOnComplete(() => 
			                  {
				// Once isUsed is set, the loop stops after the current swing.
				if(!isUsed) 
				{
					Repeat();
				}
			});
		});
	}	

	private void Repeat() 
	{
		RotateStick();
	}
	
	public void CheckGraffity() 
	{
		// Checks the graffiti in order and stops at the first active one. If 0 is active the state
		// is 2, if only 1 is active 3, then 2 gives 4 and 3 gives 5. The array needs at least four
		// entries.
		if (!graffity [0].activeSelf) 
		{
			controller.tutorialAnimator.SetInteger("State", 3);
			if (!graffity [1].activeSelf) 
			{
				controller.tutorialAnimator.SetInteger("State", 4);
				if (!graffity [2].activeSelf) 
				{
					controller.tutorialAnimator.SetInteger("State", 5);
					if (!graffity [3].activeSelf) 
					{
						isUsed = true;
						controller.tutorialAnimator.SetInteger("State", 0);
						LeanTween.alpha (gameObject, 0.0f, 0.5f).setOnComplete (() => 
						{
							gameObject.SetActive(false);
						});

						LeanTween.alpha(hand, 0.0f, 0.5f).setOnComplete (() => 
						{
							hand.SetActive(false);
						});
						
						LeanTween.alpha(cop, 0.0f, 0.5f).setOnComplete (() =>
						{
							cop.SetActive(false);
							// The door opens only after the cop's fade is done.
							OpenThisDoor();
						});
					}	
				}
			}
		} else 
		{
			controller.tutorialAnimator.SetInteger("State", 2);
		}
	}

	private void OpenThisDoor() 
	{		
		// Takes the active inventory cell's item before opening the door. The room id is saved
		// only if it raises the stored value.
		gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
		controller.OpenDoor();
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 95)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 95);
		}
		
		PlayerPrefs.SetInt("Room095State", 1);
		PlayerPrefs.Save();
	}

}
