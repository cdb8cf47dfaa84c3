using UnityEngine;

/// <summary>
/// Opens room 37's door on a valid code and unlocks room 38.
/// </summary>
public class Door037KeyboardEventsHandler : MonoBehaviour {
	
	public KeyboardController keyboardController; // Connecting Keyboard controller script in Inspector
	private GameManager gameManager; // Crate the variable of gameManager

	private void Start () {
		// Find the game object with tag and get the script
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// Subscribing in OnEnable and unsubscribing in OnDisable keeps one handler per enabled period.
	/// </summary>
	private void OnEnable ()
	{
		// If exist object link with variable keybaord controller...
		if(keyboardController)
		{
			// Subscribing to the keyboard controller and connecting the method below
			keyboardController.OnValidValueEntered += ValidValueEntered;
		}
	}
	
	private void OnDisable ()
	{
		// If exist object link with variable keybaord controller...
		if(keyboardController)
		{
			// Unsubscribing to the keyboard controller
			keyboardController.OnValidValueEntered -= ValidValueEntered;
		}
	}
	
	/// <summary>
	/// Unlike room 33 there is no door-state check, so each valid entry reopens and resaves.
	/// </summary>
	public void ValidValueEntered ()
	{
		// Play door opening sequence
		this.gameObject.GetComponent<RoomController>().OpenDoor();
		// Deactivate keyboard
		keyboardController.ToggleKeyboard();
		// For level select scene. Unlocking the level
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 38)
		{
			// Only raise the unlock marker, never lower it.
			PlayerPrefs.SetInt("LastOpenedRoomID", 38); // Find the last openned level
		}
		// Saving the player progress
		PlayerPrefs.SetInt("Room038State", 1);
		// Immediately write the progress to disk
		PlayerPrefs.Save ();
	}
}
