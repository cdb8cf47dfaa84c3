/*
 * Toggles the room's keyboard when its tk2d UI item is clicked, but only while the door is closed.
 * OnEnable and OnDisable add and remove the click handler, so a disabled button ignores clicks.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;
using Object = UnityEngine.Object;

public class Door075KeyboardButton : tk2dUIBaseItemControl
{
	public KeyboardController keyboardController;
	private GameManager gameManager;
	public RoomController controller;

	void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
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
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
		{
			AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);

			keyboardController.ToggleKeyboard();
		}
	}
}
