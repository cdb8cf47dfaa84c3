/*
 * Drives the metal teapot in room 85. Using TeapotMetallItem once the water is gone places the pot
 * here, enables the hand's collider and starts a one-second countdown, after which the smoke fades
 * in. Using the Hand item consumes it, makes the pot a pickable item with a handle sprite and,
 * half a second later, clicks it as a pickup. An empty-handed tap while the water is gone and the
 * hand is still present plays a failure sound.
 */
using UnityEngine;

public class Door085TeapotMetall : MonoBehaviour {
	
	public RoomController controller;
	private GameManager gameManager;
	public GameObject water;
	public GameObject smoke;
	public GameObject hand;
	private bool isUsed;

	/// <summary>
	/// Countdown in seconds. It drops only while isUsed is set, and resets to 1 once it expires.
	/// </summary>
	public float time = 1;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickTeapotMetall () {
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
			PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
			
			if (pickedItem != null && pickedItem.gameObject.name.Equals("TeapotMetallItem")) {
				// The pot can be placed only after the water object has been deactivated and while
				// the hand still exists.
				if(!water.activeSelf) {
					if(hand != null) {
						gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
						controller.tutorialAnimator.SetInteger("State", 0);
						AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
						gameObject.renderer.enabled = true;
						hand.collider.enabled = true;
						isUsed = true;
					}
				}
			}
			else if (pickedItem != null && pickedItem.gameObject.name.Equals("Hand")) {
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
				controller.tutorialAnimator.SetInteger("State", 0);
				gameObject.GetComponent<PickedItem>().enabled = true;
				gameObject.GetComponent<tk2dSprite>().SetSprite("TeapotWithHand");
				// The 0.5 second delay lets the sound and sprite change show before the pot is
				// picked up through its PickedItem.
				Invoke("Timer", 0.5f);
			}
			else if (pickedItem == null && !water.activeSelf) {
				if(hand != null) {
					AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
				}
			}
		}
	}

	private void Timer () {
		gameObject.GetComponent<PickedItem>().Click();
		controller.tutorialAnimator.SetInteger("State", 3);

	}

	void Update () {
		if(isUsed) {
			time -= 1f * Time.deltaTime;
		}
		// At 60 frames per second, about 60 frames of roughly 0.0167 each bring time from 1 to 0
		// or below. Clearing isUsed then stops a second trigger.
		if(time <= 0) {
			isUsed = false;
			time = 1;
			LeanTween.alpha(smoke, 1, 0.5f).setOnComplete(()=>{
				controller.tutorialAnimator.SetInteger("State", 9);
			});
		}
	}
}
