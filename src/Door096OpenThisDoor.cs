/*
 * Opens the door with the Key item. When the door is closed and the active item is named Key, it
 * clears the tutorial and removes the key from its cell. It then opens the door and raises the
 * saved last room to 97 if it was lower.
 */
using UnityEngine;

public class Door096OpenThisDoor : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenThisDoor() 
	{
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed) 
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.gameObject.name.Equals("Key")) 
			{
				controller.tutorialAnimator.SetInteger("State", 0);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				controller.OpenDoor();
				if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 97)
				{
					PlayerPrefs.SetInt("LastOpenedRoomID", 97);
				}
				
				PlayerPrefs.SetInt("Room097State", 1);
				PlayerPrefs.Save();
			}
		}
	}
}
