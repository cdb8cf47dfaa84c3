using UnityEngine;

/// <summary>
/// Opens the room's keyboard panel with a beep, but only while the door is still closed.
/// </summary>
public class Door032KeyboardButton : MonoBehaviour {

	public KeyboardController keyboardController; // Connecting Keyboard controller script in Inspector
	private GameManager gameManager; // Crate the variable of gameManager

	private void Start () {
		// Find the game object with tag and get the script
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
	}

	public void Clicked ()
	{
		if (gameManager.GetDoorState () == (int) DoorState.IsClosed) 
		{
			AudioSource.PlayClipAtPoint (gameManager.sndBeep2, Vector3.zero);
			// ToggleKeyboard flips the panel, so a second click closes it again.
			keyboardController.ToggleKeyboard();
		}
	}
}
