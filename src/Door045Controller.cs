/*
 * Opens room 45's door when keyboardController raises OnValidValueEntered. The subscription is
 * held only while this component is enabled. When the event arrives and the door is closed, it
 * disables the keyboard's collider, resets the tutorial, opens the door, toggles the keyboard and
 * saves progress for room 46.
 */
using UnityEngine;

public class Door045Controller : MonoBehaviour
{
    public KeyboardController keyboardController;
    GameManager gameManager;
    RoomController controller;

    public GameObject keyboard;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        // The RoomController must be on the same GameObject as this component.
        controller = GetComponent<RoomController>();
    }

    #region менеджер событий

    void OnEnable() {

        if (keyboardController) {
            keyboardController.OnValidValueEntered += ValidValueEntered;
        }
    }

    void OnDisable() {

        if (keyboardController) {
            keyboardController.OnValidValueEntered -= ValidValueEntered;
        }
    }
    #endregion
    
    public void Open()
    { 
        controller.OpenDoor();

    }

    public void ValidValueEntered()
    {
        // The door-state check makes a repeated event do nothing once the door is open.
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            keyboard.collider.enabled = false;
            controller.tutorialAnimator.SetInteger("State", 0);
            Open();
            keyboardController.ToggleKeyboard();

            // The stored room id is only raised, never lowered.
            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 46)
                PlayerPrefs.SetInt("LastOpenedRoomID", 46);

            PlayerPrefs.SetInt("Room046State", 1);
            PlayerPrefs.Save();
        }
    }
    
}
