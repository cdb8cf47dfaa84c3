/*
 * Lets the player break the vase with the Stone item while the door is closed: the stone leaves
 * the inventory, a glass sound plays, the hidden key appears, the tutorial moves to state 4 and
 * the vase switches to its cracked sprite at a fixed local position.
 */
using UnityEngine;

public class Door002Vase : MonoBehaviour 
{
	
	private GameManager gameManager;
	public GameObject key;
    public RoomController controller;
	// Use this for initialization
	void Start () 
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void Click()
	{
		if(this.gameManager.GetDoorState() == (int) DoorState.IsClosed)
		{
			PickedItem pickedItem = this.gameManager.GetInventoryController().GetActiveItem();
			if(pickedItem != null)
			{
				// Only an item whose GameObject is named exactly "Stone" works; any other item
				// stays in the inventory.
				if(pickedItem.gameObject.name.Equals("Stone"))
				{
					this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					AudioSource.PlayClipAtPoint(this.gameManager.sndGlass, Vector3.zero);
					this.key.SetActive(true);
					this.controller.tutorialAnimator.SetInteger("State", 4);
					this.gameObject.GetComponent<tk2dSprite>().SetSprite("Cracks");
					this.transform.localPosition = new Vector3(-1.298061f, -2.548907f, 5f);
				}
			}
		}
	}
}
