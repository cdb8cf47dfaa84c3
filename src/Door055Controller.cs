/*
 * Opens the door when the keyboard reports a valid code. ValidValueEntered is subscribed to
 * KeyboardController.OnValidValueEntered only while this component is enabled. If the door is
 * still closed, the handler disables the keyboard object's collider, toggles the keyboard, opens
 * the door and saves room 56 as reached. Open opens the door directly without touching
 * PlayerPrefs.
 */
using UnityEngine;

public class Door055Controller : MonoBehaviour 
{	
	public KeyboardController keyboardController;
	
	private GameManager gameManager;
	private RoomController controller;
	public GameObject keyboard;
	
	// Use this for initialization
	void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		// RoomController must sit on the same GameObject, because it is fetched with GetComponent
		// rather than assigned in the inspector.
		controller = GetComponent<RoomController>();
	}
	
	private void OnEnable()
	{
		if (keyboardController) 
		{
			keyboardController.OnValidValueEntered += ValidValueEntered;
		}
	}
	
	private void OnDisable()
    {
		if (keyboardController) 
		{
			keyboardController.OnValidValueEntered -= ValidValueEntered;
		}
	}
	
	public void Open()
	{
		controller.OpenDoor();
	}
	
	public void ValidValueEntered()
	{
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
		{
			keyboard.collider.enabled = false;
			keyboardController.ToggleKeyboard();
			
			controller.OpenDoor();
			controller.tutorialAnimator.SetInteger("State",0);
			//SETTING PP
					if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 56)
					{
					    PlayerPrefs.SetInt("LastOpenedRoomID", 56);
					}
					
					PlayerPrefs.SetInt("Room056State", 1);
					PlayerPrefs.Save();
					//SETTING PP
		}
	}
}
