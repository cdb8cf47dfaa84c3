/*
 * Opens the room's door when an item named Key is used on the door while it is still closed. The
 * key is consumed, the door opens, and room 48 is saved as unlocked.
 */
using UnityEngine;

public class Door047OpenThisDoor : MonoBehaviour {
    private GameManager gameManager;
    public RoomController controller;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void OpenThisDoor()
    {
		if (gameManager.GetDoorState () == (int) DoorState.IsClosed)
		{
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Key"))
                {
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    controller.tutorialAnimator.SetInteger("State", 0);
                    controller.OpenDoor();

                    // The saved progress only ever rises. A stored value of 50 stays 50. A stored
                    // 47, or no value (read as 1), becomes 48.
                    if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 48)
                    {
                        PlayerPrefs.SetInt("LastOpenedRoomID", 48);
                    }

                    PlayerPrefs.SetInt("Room048State", 1);
                    PlayerPrefs.Save();
                }
            }
		}
    }
}
