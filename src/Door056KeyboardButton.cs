/*
 * Tapping while the door is closed plays a beep and toggles the keyboard. Unlike the room 55
 * button, it leaves the tutorial animator state unchanged.
 */
using UnityEngine;

public class Door056KeyboardButton : MonoBehaviour {
	
	public KeyboardController keyboardController;
	private GameManager gameManager;
	public RoomController controller;
	
	// Use this for initialization
	void Start () 
	{	
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void Clicked()
	{
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
		{
			AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);
			keyboardController.ToggleKeyboard();
		}
	}
}
