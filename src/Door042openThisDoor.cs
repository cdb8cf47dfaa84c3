/*
 * Opens the room's door when it is clicked, but only while the door is closed and the active
 * inventory item is named "Key". The key is removed from the inventory, the tutorial animator goes
 * back to State 0, and the progress that unlocks room 43 is written to PlayerPrefs.
 */
using UnityEngine;
using System;

public class Door042openThisDoor : MonoBehaviour
{
    GameManager gameManager;

    public RoomController controller;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// Открывает дверь по клику
    /// </summary>
    public void OpenThisDoor()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem currentItem = gameManager.GetInventoryController().GetActiveItem();
            if (currentItem != null && currentItem.gameObject.name.Equals("Key"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.tutorialAnimator.SetInteger("State", 0);
                controller.OpenDoor();


                // LastOpenedRoomID is only ever raised, never lowered, so replaying an earlier
                // room keeps later progress. When the key is unset it reads as 1.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 43)
                    PlayerPrefs.SetInt("LastOpenedRoomID", 43);
                
                PlayerPrefs.SetInt("Room043State", 1);
                PlayerPrefs.Save();
            }
        }
    }
}
