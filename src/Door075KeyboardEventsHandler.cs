/*
 * Opens the door when the keyboard reports a valid value. It subscribes to OnValidValueEntered
 * only while enabled. The handler opens the door, hides the keyboard and saves room 76 as
 * unlocked.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class Door075KeyboardEventsHandler : MonoBehaviour
{
    public KeyboardController keyboardController;
	private GameManager gameManager;
 
	// Use this for initialization
	void Start ()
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
        // Requires a RoomController on this same GameObject.
        gameObject.GetComponent<RoomController>().OpenDoor();

        keyboardController.ToggleKeyboard();

        // Only raised, never lowered, with 1 as the default.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 76)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 76);
        }

        PlayerPrefs.SetInt("Room076State", 1);
        PlayerPrefs.Save();
    }
}
