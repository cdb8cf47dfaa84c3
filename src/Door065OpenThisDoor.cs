/*
 * While the door is closed, using the Key on it consumes the key, opens the door through
 * RoomController and unlocks room 66 in PlayerPrefs.
 */
using UnityEngine;

public class Door065OpenThisDoor : MonoBehaviour {
	
	GameManager gameManager;
	
	public RoomController controller;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenThisDoor()
	{
		if(gameManager.GetDoorState()== (int) DoorState.IsClosed)
		{
			PickedItem t_Item=gameManager.GetInventoryController().GetActiveItem();
			if(t_Item!=null)
			{
				if(t_Item.gameObject.name.Equals("Key")) 
				{
					controller.tutorialAnimator.SetInteger("State",0);
					
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					
					controller.OpenDoor();

					// Progress only moves forward. Save writes it to disk immediately.
					if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 66)
					{
						PlayerPrefs.SetInt("LastOpenedRoomID", 66);
					}
					
					PlayerPrefs.SetInt("Room066State", 1);
					PlayerPrefs.Save();
				}
			}
		}
	}
}
