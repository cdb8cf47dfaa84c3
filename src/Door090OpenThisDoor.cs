/*
 * Opens the door when the player uses an item named "Key" while the door state is closed. The key
 * is taken from the active cell and the tutorial resets to state 0. PlayerPrefs then record room
 * 91 as reached and its state as 1, and are saved.
 */
using UnityEngine;

public class Door090OpenThisDoor : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenThisDoor()
    {
        if(gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem itm = gameManager.GetInventoryController().GetActiveItem();
            if(itm != null && itm.gameObject.name.Equals("Key"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.OpenDoor();
                // The saved room ID never moves backward; it becomes 91 only from a lower value,
                // such as the default 1.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 91)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 91);
                }
                PlayerPrefs.SetInt("Room091State", 1);
                PlayerPrefs.Save();
            }
        }
        
    }
}
