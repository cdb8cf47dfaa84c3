/*
 * Opens the room's door when the Key is used on it while it is closed, consumes the key and
 * records progress so room 73 is unlocked.
 */
using UnityEngine;

public class Door072OpenThisDoor : MonoBehaviour
{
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
            PickedItem activePickedItem = gameManager.GetInventoryController().GetActiveItem();
            if (activePickedItem != null && activePickedItem.gameObject.name.Equals("Key"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.OpenDoor();
                // LastOpenedRoomID defaults to 1 and is only raised: a stored 75 stays 75, a
                // stored 72 becomes 73. Room073State is set to 1 either way.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 73)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 73);
                }
                PlayerPrefs.SetInt("Room073State", 1);
                PlayerPrefs.Save();
            }
        }
    }
}
