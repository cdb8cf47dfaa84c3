using UnityEngine;

public class Door092KeyboardEventsHandler : MonoBehaviour {

	public KeyboardController keyboardController;
	private GameManager gameManager;
	public GameObject room;
	public GameObject flashLight;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Registers for the OnValidValueEntered event.
	/// </summary>
	void OnEnable() {
		if(keyboardController) {
			keyboardController.OnValidValueEntered += ValidValueEntered;
		}
	}
	
	/// <summary>
	/// Unregisters from the OnValidValueEntered event.
	/// </summary>
	void OnDisable() {
		if(keyboardController) {
			keyboardController.OnValidValueEntered -= ValidValueEntered;
		}
	}

	/// <summary>
	/// Opens the door once the valid value is entered.
	/// </summary>
	public void ValidValueEntered() {
		room.collider.enabled = false; 
		flashLight.GetComponent<PickedItem>().DestroyItem();
		gameObject.GetComponent<RoomController>().OpenDoor();
		keyboardController.ToggleKeyboard();

		// Only raise the saved furthest room, so replaying an earlier room never lowers progress.
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 93)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 93);
		}

		// Unlocks room 93 and saves at once, so it persists even if the app is closed next.
		PlayerPrefs.SetInt("Room093State", 1);
		PlayerPrefs.Save();
	}

}
