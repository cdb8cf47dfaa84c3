using UnityEngine;

/// <summary>
/// Hides the tutorial hint and toggles the keyboard while the door is still closed.
/// </summary>
public class Door033KeyboardButton : MonoBehaviour {

	public KeyboardController keyboardController; // Connecting Keyboard controller script in Inspector
	private GameManager gameManager; // Crate the variable of gameManager
	public RoomController controller;

	private void Start () {
		// Find the game object with tag and get the script
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
	}

	public void Clicked ()
	{
		if (gameManager.GetDoorState () == (int) DoorState.IsClosed) 
		{
			// State 0 clears the hint as soon as the player opens the keyboard.
			controller.tutorialAnimator.SetInteger("State", 0);
			keyboardController.ToggleKeyboard();
		}
	}
}
