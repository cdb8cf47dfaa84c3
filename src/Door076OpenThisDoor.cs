/*
 * Opens the door when the active inventory item named "Key" is used while the door is closed. It
 * consumes the key, resets the tutorial state to 0 and saves the progress.
 */
using UnityEngine;
using System;


public class Door076OpenThisDoor : MonoBehaviour {
	
	public RoomController controller;
	GameManager gameManager;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void OpenThisDoor(){
		
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed){
			
			PickedItem itemToCheck = gameManager.GetInventoryController().GetActiveItem();
			if (itemToCheck != null) {
				if (itemToCheck.gameObject.name.Equals("Key")){
					
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					
					controller.tutorialAnimator.SetInteger("State", 0);
					controller.OpenDoor();
					
					// LastOpenedRoomID only rises. A stored 80 stays 80, while 76 or the default 1
					// becomes 77.
					if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 77){
				 		PlayerPrefs.SetInt("LastOpenedRoomID", 77);
				    }
				    
				    PlayerPrefs.SetInt("Room077State", 1);
				    PlayerPrefs.Save();
					this.enabled = false;
				}
			}
		}
	}
	
}
