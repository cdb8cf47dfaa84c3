/*
 * Puts the ticket into the puncher. When the door is closed and the active item is named Ticked,
 * it sets the tutorial state to 4 and removes the item from its cell. It then shows the ticket,
 * enables the lever's collider so Door095Lever can be dragged, and disables further clicks.
 */
using UnityEngine;
using System;

public class Door095Puncher : MonoBehaviour {

	public GameObject ticket;
	public GameObject lever;
	private GameManager gameManager;
	public RoomController controller;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void AddedTicket() 
	{
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed) 
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.gameObject.name.Equals("Ticked")) 
			{
				controller.tutorialAnimator.SetInteger("State", 4);
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				ticket.SetActive(true);
				lever.collider.enabled = true;
				collider.enabled = false;
			}
		}
	}
}
