/*
 * Listens for the keyboard's valid-value event, then opens the door of the RoomController on this
 * same GameObject, toggles the keyboard and saves progress to room 5.
 */
using UnityEngine;

public class Door004KeyboardEventsHandler : MonoBehaviour
{
	public KeyboardController keyboardController;
	private GameManager gameManager;

	void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	void OnEnable() 
	{ 
		if (this.keyboardController)
		{
			this.keyboardController.OnValidValueEntered += this.ValidValueEntered;
		}
	}
	
	void OnDisable() 
	{
		if (this.keyboardController)
		{
			this.keyboardController.OnValidValueEntered -= this.ValidValueEntered;
		}	
	}
	
	
	public void ValidValueEntered()
	{
		this.gameObject.GetComponent<RoomController>().OpenDoor();
		this.keyboardController.ToggleKeyboard();
		// LastOpenedRoomID only rises here: a stored 7 stays 7, while a missing key reads as 1 and
		// becomes 5.
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 5)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 5);
		}
		 
		PlayerPrefs.SetInt("Room005State", 1);
		PlayerPrefs.Save();
	}
}
