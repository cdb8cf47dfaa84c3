/*
 * Opens the door once the keypad reports a valid value. It then hides the keypad and saves room 78
 * as reached.
 */
using UnityEngine;


public class Door077KeyboardEventsHandler : MonoBehaviour {
	
	public KeyboardController keyboardController;
	GameManager gameManager;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	private void OnEnable() {
		if(keyboardController) {
			keyboardController.OnValidValueEntered += ValidValueEntered;
		}
	}
	
	private void OnDisable() {
		if(keyboardController) {
			keyboardController.OnValidValueEntered -= ValidValueEntered;
		}
	}
	
	public void ValidValueEntered() {
		// Needs a RoomController on the same GameObject. There is no door-state check here, so the
		// door opens on every valid entry.
		gameObject.GetComponent<RoomController>().OpenDoor();
		keyboardController.ToggleKeyboard();
		
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 78){
	 		PlayerPrefs.SetInt("LastOpenedRoomID", 78);
	    }
	    
	    PlayerPrefs.SetInt("Room078State", 1);
	    PlayerPrefs.Save();
	}
	
}
