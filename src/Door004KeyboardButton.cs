/*
 * Toggles the room's on-screen keyboard when its tk2d UI item is clicked while the door is still
 * closed, with a sound and a cleared tutorial state.
 */
using UnityEngine;

public class Door004KeyboardButton : tk2dUIBaseItemControl
{
	public KeyboardController keyboardController;
	private GameManager gameManager;
    public RoomController controller;
	// Use this for initialization
	void Start () 
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// Subscribing on enable and unsubscribing on disable keeps Clicked from being attached twice
	/// across enable and disable cycles.
	/// </summary>
	void OnEnable() 
	{ 
		if (this.uiItem)
		{
			this.uiItem.OnClick += this.Clicked;
		}
	}
	
	void OnDisable() 
	{
		if (this.uiItem)
		{
			this.uiItem.OnClick -= this.Clicked;
		}	
	}
	

	public void Clicked()
	{
		if(this.gameManager.GetDoorState() == (int) DoorState.IsClosed)
		{	
			AudioSource.PlayClipAtPoint(this.gameManager.sndDz, Vector3.zero);
			this.keyboardController.ToggleKeyboard();
            this.controller.tutorialAnimator.SetInteger("State", 0);
		}
	}
}
