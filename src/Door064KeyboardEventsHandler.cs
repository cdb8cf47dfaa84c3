/*
 * When the keyboard reports a valid value, this disables the paper's collider, opens the door,
 * toggles the keyboard and unlocks room 65 in PlayerPrefs. Subscription follows the component's
 * enabled state.
 */
using UnityEngine;

public class Door064KeyboardEventsHandler : MonoBehaviour {
	
	public KeyboardController keyboardController;
	
	GameManager gameManager;
	
	public GameObject paper;
	
	void Start () {
		gameManager =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable () 
	{
		if (keyboardController)
		{
			keyboardController.OnValidValueEntered += ValidValueEntered;
		}
	}
	
	
	void OnDisable () 
	{
		if (keyboardController)
		{
			keyboardController.OnValidValueEntered -= ValidValueEntered;
		}
	}
	
	
	
	public  void ValidValueEntered()
	{
		paper.collider.enabled=false;
		
		// A RoomController must sit on this same GameObject, not only in some separate scene
		// reference.
		gameObject.GetComponent<RoomController>().OpenDoor();
		keyboardController.ToggleKeyboard();

		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 65)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 65);
		}
		
		PlayerPrefs.SetInt("Room065State", 1);
		PlayerPrefs.Save();
	}
	
}
