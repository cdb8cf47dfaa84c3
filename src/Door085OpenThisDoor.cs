/*
 * When the door is closed and the active item is named "Key", hides the tutorial hint, consumes
 * the key, opens room 85's door and saves progress for room 86.
 */
using UnityEngine;

public class Door085OpenThisDoor : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void OpenThisDoor () {
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
			PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
			if(pickedItem != null && pickedItem.gameObject.name.Equals("Key")) {
				// The hint is set to state 0 before the item is removed and the door starts
				// opening.
				controller.tutorialAnimator.SetInteger("State", 0);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				controller.OpenDoor();

				// The saved room is raised to 86 only if lower.
				if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 86) {
					PlayerPrefs.SetInt("LastOpenedRoomID", 86);
				}
						
				PlayerPrefs.SetInt("Room086State", 1);
				PlayerPrefs.Save();
			}
		}
	}
}
