/*
 * In room 34, shows an action hint, then waits until the device stays tilted with acceleration y
 * of 0.7 or more for over a second; then it slides the hand down, enables the items' colliders and
 * disables itself.
 */
using UnityEngine;

public class Door034Hand : MonoBehaviour {

	public GameObject hand;
	public GameObject[] items;
	public RoomController controller;
	/// <summary>
	/// Seconds of continuous tilt; reset to zero whenever y drops below 0.7.
	/// </summary>
	private float tiltTime;
	private GameManager gameManager; // Crate the variable of gameManager
	/// <summary>
	/// Keeps the tween from starting again on later frames while still tilted.
	/// </summary>
	private bool isBusy;
	public Animator actionHint;
	private bool hint;

	private void Start () {
		// Find the game object with tag and get the script
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
	}

	void Update () {

		if(gameManager.GetActiveRoomId() == 34)
		{
			if(!hint)
			{
				actionHint.SetInteger ("ActionHint", 1);
				hint = true;
			}
			if(controller.tutorialAnimator.transform.localPosition.x < 10.0f)
			{
				actionHint.SetInteger ("ActionHint", 0);
			}

			if(Input.acceleration.y >= 0.7f)
			{
				tiltTime += 1.0f * Time.deltaTime;
				controller.tutorialAnimator.SetInteger("State", 0);
				if(tiltTime > 1.0f && isBusy == false)
				{
					isBusy = true;
					AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Vector3.zero);
					LeanTween.moveLocalY(hand, -1.35f, 0.5f).setOnComplete(() =>
					{
						controller.tutorialAnimator.SetInteger("State", 2);
						actionHint.SetInteger ("ActionHint", 0);
						foreach(GameObject item in items)
						{
							item.collider.enabled = true;
						}
						this.enabled = false;
					});
				}
			}
			else if(Input.acceleration.y < 0.7f)
			{
				tiltTime = 0.0f;
				controller.tutorialAnimator.SetInteger("State", 1);
			}
		}
	}
}
