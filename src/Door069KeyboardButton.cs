/*
 * Click handler for a tk2d button, subscribed in OnEnable and removed in OnDisable. While the door
 * is closed, the first click opens the keyboard. Every later click does nothing unless the Knife
 * is active, in which case the tap breaks and the door opens a second later.
 */
using UnityEngine;

public class Door069KeyboardButton : tk2dUIBaseItemControl
{
    public KeyboardController keyboardController;
    private GameManager gameManager;
    public RoomController controller;
    private bool isActive;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnClick += Clicked;
        }
    }

    void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnClick -= Clicked;
        }
    }

    public void Clicked()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            // isActive is never cleared here, so only the first click toggles the keyboard.
            if (!isActive)
            {
                isActive = true;
                AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);
                keyboardController.ToggleKeyboard();
                controller.tutorialAnimator.SetInteger("State", 0);
            }
            else
            {
                PickedItem activePickedItem = gameManager.GetInventoryController().GetActiveItem();
                if (activePickedItem != null && activePickedItem.gameObject.name.Equals("Knife"))
                {
                    // Disabling the collider and swapping the sprite happen at once; the door
                    // opens 1 s later through Invoke.
                    collider.enabled = false;
                    controller.tutorialAnimator.SetInteger("State", 0);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    gameObject.GetComponent<tk2dSprite>().SetSprite("BrokenTap");
                    AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                    Invoke("OpenThisDoor", 1);
                }
            }
        }
    }

    void OpenThisDoor()
    {
        controller.OpenDoor();
        // Progress is only raised to 70, never lowered, and Room070State is set to 1.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 70)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 70);
        }
        PlayerPrefs.SetInt("Room070State", 1);
        PlayerPrefs.Save();
    }
}
