using UnityEngine;

public class Door097KeyboardButton : tk2dUIBaseItemControl {	
	
	public KeyboardController keyboardController;

	private GameManager gameManager;
	public RoomController controller;
			
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	void OnEnable()
	{
		// Subscribe to events for when the button is clicked
		if (uiItem) {
			uiItem.OnClick += Clicked;
		}
	}
	
	void OnDisable()
	{
		// Remove events for when the button is clicked
		if (uiItem) {
			uiItem.OnClick -= Clicked;
		}
		
	}
			
	/// <summary>
	/// Ignored unless the door state is 0. Otherwise the beep plays and the keyboard is toggled.
	/// </summary>
	public void Clicked() {
	
		
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
			AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);
			keyboardController.ToggleKeyboard();
		}


	}
}
