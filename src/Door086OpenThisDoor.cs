/*
 * Opens the room's door when the player uses an item named "Key" on it while the door state is
 * closed, then records progress in PlayerPrefs so the next room is reached. The matchbox item is
 * destroyed at the same moment the key is taken from the active inventory cell.
 */
using UnityEngine;

public class Door086OpenThisDoor : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;
    public GameObject matchBox;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenThisDoor()
    {
        // Only a closed door reacts; in any other state the tap is ignored.
        if(gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem itm = gameManager.GetInventoryController().GetActiveItem();
            if(itm != null && itm.gameObject.name.Equals("Key"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                matchBox.GetComponent<PickedItem>().DestroyItem();
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.OpenDoor();
                // LastOpenedRoomID only moves forward: a saved 90 stays 90, while the default 1
                // becomes 87.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 87)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 87);
                }
                PlayerPrefs.SetInt("Room087State", 1);
                PlayerPrefs.Save();
            }
        }
        
    }
}
