/*
 * When the keyboard reports a valid value, opens the door, closes the keyboard and saves progress
 * so room 71 is unlocked.
 */
using UnityEngine;

public class Door070KeyboardEventsHandler : MonoBehaviour
{
    public KeyboardController keyboardController;
    private GameManager gameManager;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void OnEnable()
    {
        if (keyboardController)
        {
            keyboardController.OnValidValueEntered += ValidValueEntered;
        }
    }

    void OnDisable()
    {
        if (keyboardController)
        {
            keyboardController.OnValidValueEntered -= ValidValueEntered;
        }
    }

    public void ValidValueEntered()
    {
        // The RoomController is taken from this same GameObject, not from a field.
        gameObject.GetComponent<RoomController>().OpenDoor();
        keyboardController.ToggleKeyboard();
        // LastOpenedRoomID, default 1, is only raised to 71.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 71)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 71);
        }
        PlayerPrefs.SetInt("Room071State", 1);
        PlayerPrefs.Save();
    }
}
