using UnityEngine;

/// <summary>
/// A tk2d UI button that toggles the room 37 keyboard while the door is closed.
/// </summary>
public class Door037KeyboardButton : tk2dUIBaseItemControl {

	public KeyboardController keyboardController; // Connecting Keyboard controller script in Inspector
	private GameManager gameManager; // Crate the variable of gameManager

	private void Start () {
		// Find the game object with tag and get the script
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Click handling is attached only while the component is enabled, so disabling it silences the
	/// button.
	/// </summary>
	void OnEnable()
	{
		// If uiItem is exist
		if (uiItem)
		{
			// Subscribe to this method when button pressed
			uiItem.OnClick += Clicked;
		}
	}
	
	// Unsubscribe from the click action
	void OnDisable()
	{
		if (uiItem)
		{
			// Unsubscribing matches OnEnable so repeated enables never double the handler.
			uiItem.OnClick -= Clicked;
		}
	}

	/// <summary>
	/// ToggleKeyboard flips the panel, so a second click closes it.
	/// </summary>
	public void Clicked ()
	{
		// Check the door state
		if (gameManager.GetDoorState () == (int) DoorState.IsClosed) 
		{
			// Play the click sound
			AudioSource.PlayClipAtPoint (gameManager.sndBeep2, Vector3.zero);
			// Toggle the keyboard panel
			keyboardController.ToggleKeyboard();
		}
	}
}
