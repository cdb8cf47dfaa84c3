/*
 * When used while the door is closed, opens the door with a beep and saves room 79 as reached.
 */
using UnityEngine;


public class Door078OpenThisDoor : MonoBehaviour {
	
	public RoomController controller;
	GameManager gameManager;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void OpenThisDoor(){
		
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed){
			
			// The collider is turned off first so that further presses are blocked while the door
			// opens.
			collider.enabled = false;
			AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);
	
			controller.OpenDoor();
			
			if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 79){
		 		PlayerPrefs.SetInt("LastOpenedRoomID", 79);
		    }
		    
		    PlayerPrefs.SetInt("Room079State", 1);
		    PlayerPrefs.Save();
			this.enabled = false;
		}
	}
	
}
