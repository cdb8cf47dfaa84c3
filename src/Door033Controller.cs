using UnityEngine;

/// <summary>
/// Opens room 33's door when the keyboard reports a valid code, and unlocks room 34.
/// </summary>
public class Door033Controller : MonoBehaviour {
	
	public KeyboardController keyboardController; // Connecting Keyboard controller script in Inspector
	private GameManager gameManager; // Crate the variable of gameManager
	private RoomController controller;
	public GameObject keyboard;

	private void Start () {
		// Find the game object with tag and get the script
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
		// Connecting door controller script
		controller = this.GetComponent<RoomController>();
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
	
	public void Open()
	{
		controller.OpenDoor ();
	}

	/// <summary>
	/// The door-state check keeps a repeated valid entry from replaying the opening or resaving
	/// progress.
	/// </summary>
	public void ValidValueEntered ()
	{
		// Check the door state
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed) 
		{
			// Deactivate keyboard
			keyboard.collider.enabled = false;
			// Close the tutorial button
			controller.tutorialAnimator.SetInteger("State", 0);
			// Play door opening sequence
			Open ();
			// Deactivate keyboard
			keyboardController.ToggleKeyboard();
			// For level select scene. Unlocking the level
			if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 34)
			{
				// Only raise the unlock marker, never lower it.
				PlayerPrefs.SetInt("LastOpenedRoomID", 34); // Find the last openned level
			}
			// Saving the player progress
			PlayerPrefs.SetInt("Room034State", 1);
			// Immediately write the progress to disk
			PlayerPrefs.Save ();
		}
	}
}
