/*
 * Opens the door when the jewel item is used on this spot. The jewel is taken from the inventory
 * and shown in place, and half a second later the door opens and room 100 is saved as reached.
 */
using UnityEngine;

public class Door099Jewel : MonoBehaviour {	

	private GameManager gameManager;
	public RoomController controller;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenThisDoor() 
	{		
	
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
				
			PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
		
			if(pickedItem != null && (pickedItem.gameObject.name.Equals("JewelItem"))) {
				controller.tutorialAnimator.SetInteger ("State", 0);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				renderer.enabled = true;
				Invoke("Open",0.5f);
			}
		}
	}
	
	void Open() {
	    controller.OpenDoor();
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 100) {
			PlayerPrefs.SetInt("LastOpenedRoomID", 100);
		}
		PlayerPrefs.SetInt("Room100State", 1);
		PlayerPrefs.Save();
	}
}
