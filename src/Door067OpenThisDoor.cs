/*
 * Opens the room's door when the Key is used on it while it is closed, consumes the key and saves
 * progress so room 68 becomes reachable.
 */
using UnityEngine;

public class Door067OpenThisDoor : MonoBehaviour {
    private GameManager gameManager;
    public RoomController controller;
	
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void OpenThisDoor()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem activePickedItem = gameManager.GetInventoryController().GetActiveItem();
            if (activePickedItem != null && activePickedItem.gameObject.name.Equals("Key"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.OpenDoor();
                // LastOpenedRoomID defaults to 1 and is only raised: a stored 70 stays 70, a
                // stored 67 becomes 68.
                if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 68) {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 68);
                }
                PlayerPrefs.SetInt("Room068State", 1);
                PlayerPrefs.Save();
            }
        }
    }
}
