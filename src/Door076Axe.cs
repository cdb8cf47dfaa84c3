/*
 * Lets the hole take the axe. When the door is closed and the active inventory item is named
 * "Axe", HitHole removes the item, plays a blow sound, shows this renderer and the key, and then
 * disables itself.
 */
using UnityEngine;
using System;


public class Door076Axe : MonoBehaviour {
	
	public RoomController controller;
	GameManager gameManager;
	
	public GameObject key;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void HitHole (){
		
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed){
			
			PickedItem itemToCheck = gameManager.GetInventoryController().GetActiveItem();
			if (itemToCheck != null) {
				if (itemToCheck.gameObject.name.Equals("Axe")){
					
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					AudioSource.PlayClipAtPoint(gameManager.sndBlow, Vector3.zero);
					renderer.enabled = true;
					key.SetActive(true);
					this.enabled = false;
				}
			}
		}
	}
	
}
