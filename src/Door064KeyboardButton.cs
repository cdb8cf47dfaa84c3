/*
 * A tk2d UI button that, while the door is closed, beeps and toggles the keyboard. It subscribes
 * to the item's click in OnEnable and unsubscribes in OnDisable, so a disabled button does not
 * react and the handler is never added twice.
 */
using UnityEngine;

public class Door064KeyboardButton : tk2dUIBaseItemControl {
	
	public KeyboardController keyboardController;
	
	GameManager gameManager;

	public RoomController controller;
	
	void Start () {
		gameManager =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable() 
	{
	    if (uiItem)
	    {
	        uiItem.OnClick += Clicked;
	    }
	}
	
	
	void OnDisable() 
	{
	    if (uiItem)
	    {
	        uiItem.OnClick -= Clicked;
	    }
	}
	
	public void Clicked()
	{
		if(gameManager.GetDoorState()== (int) DoorState.IsClosed)
		{
			AudioSource.PlayClipAtPoint(gameManager.sndBeep2,Vector3.zero);
			keyboardController.ToggleKeyboard();
		}
		
	}
	
	
}
