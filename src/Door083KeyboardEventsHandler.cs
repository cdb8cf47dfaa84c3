/*
 * Listens for KeyboardController's valid-value event and responds by opening the door of the
 * RoomController on this same GameObject. It then toggles the keyboard and saves progress for room
 * 84.
 */
using UnityEngine;

public class Door083KeyboardEventsHandler : MonoBehaviour {

	public KeyboardController keyboardController;
	private GameManager gameManager;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// The handler is attached only while enabled and removed on disable, so a toggled component
	/// does not add duplicate handlers.
	/// </summary>
	void OnEnable() {
		if (keyboardController) {
			keyboardController.OnValidValueEntered += ValidValueEntered;
		}
	}
	
	void OnDisable () {
		if (keyboardController) {
			keyboardController.OnValidValueEntered -= ValidValueEntered;
		}
	}
	
	public void ValidValueEntered() {
		// GetComponent looks only on this GameObject, so the RoomController must sit beside this
		// script.
		gameObject.GetComponent<RoomController>().OpenDoor();
		keyboardController.ToggleKeyboard();

		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 84) {
			PlayerPrefs.SetInt("LastOpenedRoomID", 84);
		}
					
		PlayerPrefs.SetInt("Room084State", 1);
		PlayerPrefs.Save();
	}

}
