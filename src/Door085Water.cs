/*
 * Handles the water object in room 85. An empty-handed tap on fully transparent water fades it in.
 * Tapping fully opaque water with TeapotMetallItem fills the pot: the item is deselected, its
 * stateOnSelect is set to 4, and the water fades out and is deactivated.
 */
using UnityEngine;

public class Door085Water : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickWater () {
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
			PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
			
			if (pickedItem != null && pickedItem.gameObject.name.Equals("TeapotMetallItem")) {
				// Both branches test exact alpha limits, 1 or more and 0 or less, so taps during a
				// fade do nothing.
				if(gameObject.GetComponent<tk2dSprite>().color.a >= 1) {
					AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
					pickedItem.Deselect();
					pickedItem.stateOnSelect = 4;
					controller.tutorialAnimator.SetInteger("State", 3);
					LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(()=>{
						gameObject.SetActive(false);
					});
					// The component is disabled at once, while the fade and deactivation happen
					// after half a second.
					enabled = false;
				}
			}
			else if (pickedItem == null) {
				if(gameObject.GetComponent<tk2dSprite>().color.a <= 0) {
					LeanTween.alpha(gameObject, 1, 0.5f);
					AudioSource.PlayClipAtPoint(gameManager.sndSnake, Vector3.zero);
					controller.tutorialAnimator.SetInteger("State", 2);
				}
			}
		}
	}
}
