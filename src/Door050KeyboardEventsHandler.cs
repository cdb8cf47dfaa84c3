using UnityEngine;

// Attach to the scene root gameobject, receives events from
// the keyboard and displays the entered text.
public class Door050KeyboardEventsHandler : MonoBehaviour
{
    // Assign in inspector
    public KeyboardController keyboardController;
    private GameManager gameManager;
	
	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
    /// <summary>
    /// Subscribing in OnEnable and unsubscribing in OnDisable keeps each subscription paired, so
    /// the handler is never added twice.
    /// </summary>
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

    /// <summary>
    /// Needs a RoomController on this same object; opens the door, closes the keyboard and marks
    /// room 51 unlocked.
    /// </summary>
    public void ValidValueEntered()
    {
        gameObject.GetComponent<RoomController>().OpenDoor();
        keyboardController.ToggleKeyboard();


        // Progress only goes up: room 51 is written only if no later room is already unlocked.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 51)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 51);
        }

        PlayerPrefs.SetInt("Room051State", 1);
        PlayerPrefs.Save();
    }
}
