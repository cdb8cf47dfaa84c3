/*
 * Opens or closes the keypad with a beep when its UI item is clicked, but only while the door is
 * closed.
 */
using UnityEngine;


public class Door077KeyboardButton : tk2dUIBaseItemControl {
	
	public KeyboardController keyboardController;
	
	GameManager gameManager;
	public RoomController controller;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// Each subscription here is paired with a removal in OnDisable, so repeated enable cycles do
	/// not stack Clicked handlers.
	/// </summary>
	private void OnEnable() {
		if(uiItem) {
			uiItem.OnClick += Clicked;
		}
	}
	
	private void OnDisable() {
		if(uiItem) {
			uiItem.OnClick -= Clicked;
		}
	}
	
	public void Clicked() {
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed){
			AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);
			keyboardController.ToggleKeyboard();
		}
	}
	
}
