/*
 * When the door is closed and the active item is named exactly "Key", consumes the key, opens room
 * 84's door and saves progress for room 85.
 */
using UnityEngine;

public class Door084OpenThisDoor : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void OpenThisDoor () {
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
			PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
			// Only the exact name "Key" matches; a copy named "Key(Clone)" would be ignored.
			if(pickedItem != null && pickedItem.gameObject.name.Equals("Key")) {
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				controller.OpenDoor();

				// The saved room is raised to 85 only if it is lower, so later progress is never
				// overwritten.
				if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 85) {
					PlayerPrefs.SetInt("LastOpenedRoomID", 85);
				}
						
				PlayerPrefs.SetInt("Room085State", 1);
				PlayerPrefs.Save();
			}
		}
	}
}
