/*
 * Coordinates room 71. CheckRopes runs after each rope is cut; once both Door071Knife instances
 * are used, it consumes the active item and advances the tutorial. OpenThisDoor opens the door
 * with the Key and unlocks room 72.
 */
using UnityEngine;

public class Door071Controller : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public Door071Knife ropes1;
    public Door071Knife ropes2;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void CheckRopes()
    {
        if (ropes1.isUsed && ropes2.isUsed)
        {
            // CheckRopes is called from CutRopes before it deselects the item, so the active cell
            // here still holds the knife that made the second cut.
            gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
            controller.tutorialAnimator.SetInteger("State", 5);
        }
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
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 72)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 72);
                }
                PlayerPrefs.SetInt("Room072State", 1);
                PlayerPrefs.Save();
            }
        }
    }
}
