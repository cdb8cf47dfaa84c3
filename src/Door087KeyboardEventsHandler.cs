/*
 * Listens for the keyboard controller's valid-value event. When it fires, the handler opens the
 * door through the RoomController on this same object, closes the keyboard by toggling it again,
 * and saves room 88 as reached in PlayerPrefs.
 */
using UnityEngine;

public class Door087KeyboardEventsHandler : MonoBehaviour {

	public KeyboardController keyboardController;
    private GameManager gameManager;
	// Use this for initialization
	void Start () {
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
        // The RoomController is looked up on this GameObject, so both components must sit on the
        // same object.
        gameObject.GetComponent<RoomController>().OpenDoor();
        keyboardController.ToggleKeyboard();
        // The saved room ID is raised to 88 only if it is lower, so progress never moves backward.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 88)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 88);
        }
        PlayerPrefs.SetInt("Room088State", 1);
        PlayerPrefs.Save();
    }
}
