/*
 * Fits the clamp item from the inventory. When the door is closed and the active item is named
 * ClampItem, it plays a sound and sets the tutorial state to 4. It then removes the item from its
 * cell, shows this clamp and disables further clicks.
 */
using UnityEngine;
using System;

public class Door093Clamp : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickClamp() 
	{
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed) 
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.gameObject.name.Equals("ClampItem")) 
			{
				AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);
				controller.tutorialAnimator.SetInteger("State", 4);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				gameObject.renderer.enabled = true; 
				collider.enabled = false;
			}
		}
	}
}
