/*
 * The room's exit. Once opened has been set by Door021Minigame and the door is closed, clicking
 * with the Fomka item active consumes it, opens the door, saves progress for room 22 and disables
 * this component.
 */
using UnityEngine;

public class Door021Door : MonoBehaviour
{
    public bool opened = false;
    public RoomController controller;

    GameManager gameManager;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void Click()
    {
        // opened stays false until the switch puzzle completes, so earlier clicks do nothing.
        if (opened && gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();


            if (activeItem != null && activeItem.gameObject.name.Equals("Fomka"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.OpenDoor();


                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 22)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 22);
                }

                PlayerPrefs.SetInt("Room022State", 1);
                PlayerPrefs.Save();

                this.enabled = false;
            }
        }
    }
}
