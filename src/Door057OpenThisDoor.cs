/*
 * Opens the door when the active inventory item is named Key and the door is closed, consuming the
 * key and recording progress in PlayerPrefs.
 */
using UnityEngine;

public class Door057OpenThisDoor : MonoBehaviour {

	private GameManager gameManager;
	
	public RoomController controller;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenThisDoor()
	{
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed){
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();

			if(item != null && item.gameObject.name.Equals("Key")){
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				controller.OpenDoor();

				// LastOpenedRoomID only moves forward: it defaults to 1 and is raised to 58 if
				// lower.
				if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 58){
					PlayerPrefs.SetInt("LastOpenedRoomID", 58);
				}
				PlayerPrefs.SetInt("Room058State", 1);
				PlayerPrefs.Save();
			}
		} 
	}
}
