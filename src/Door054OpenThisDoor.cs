/*
 * Opens the door when the active item is "Key" and the door is closed. It consumes the key and
 * records room 55 as reached in PlayerPrefs.
 */
using UnityEngine;

public class Door054OpenThisDoor : MonoBehaviour
{	
	
	public RoomController controller;
	private GameManager gameManager;
	
	// Use this for initialization
	void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void OpenThisDoor()
	{
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if (item != null)
			{
				if (item.gameObject.name.Equals("Key") == true)
				{
					controller.tutorialAnimator.SetInteger("State",0);
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					
					controller.OpenDoor();
					
					//SETTING PP
					if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 55)
					{
					    PlayerPrefs.SetInt("LastOpenedRoomID", 55);
					}
					
					PlayerPrefs.SetInt("Room055State", 1);
					PlayerPrefs.Save();
					//SETTING PP
			}
			}
		}
	}
}
