/*
 * Pulling the lever while the door is closed rotates it to -150 degrees, then opens the door and
 * saves room 80 as reached.
 */
using UnityEngine;


public class Door079Lever : MonoBehaviour {
	
	public RoomController controller;
	GameManager gameManager;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void OpenThisDoor(){
		
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed){
			collider.enabled = false;
			AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);
			controller.tutorialAnimator.SetInteger("State", 0);
			// The door opens and the progress is saved only when the 0.5-second rotation
			// completes.
			LeanTween.rotateZ(gameObject, -150, 0.5f).setOnComplete(
				()=>{
					controller.OpenDoor();
					if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 80){
				 		PlayerPrefs.SetInt("LastOpenedRoomID", 80);
				    }
				    
				    PlayerPrefs.SetInt("Room080State", 1);
				    PlayerPrefs.Save();
					this.enabled = false;
				});
		}
	}
	
}
