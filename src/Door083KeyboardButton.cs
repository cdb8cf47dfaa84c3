/*
 * Routes a click on a tk2d UI item to the keyboard. While the door is closed, the click beeps and
 * toggles the keyboard.
 */
using UnityEngine;

public class Door083KeyboardButton : tk2dUIBaseItemControl {

	public KeyboardController keyboardController;
	private GameManager gameManager;
	public RoomController controller;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Subscribing in OnEnable and unsubscribing in OnDisable keeps exactly one Clicked handler
	/// attached across repeated enable and disable cycles.
	/// </summary>
	private void OnEnable() {
		if (uiItem) {
			uiItem.OnClick += Clicked;
		}
	}
	
	private void OnDisable() {
		if (uiItem) {
			uiItem.OnClick -= Clicked;
		}
	}
	
	public void Clicked() {
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
			AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);
			keyboardController.ToggleKeyboard();
		}
	}

}
