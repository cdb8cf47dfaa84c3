/*
 * While the door is closed, using the Cord item on the lamp consumes the cord, plays a tick and
 * turns on the lamp light, moving the tutorial to state 4.
 */
using UnityEngine;

public class Door003Lamp : MonoBehaviour 
{
	public GameObject lampLight;
	private GameManager gameManager;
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
				// Any other active item, or none, leaves the lamp off.
				if(pickedItem.gameObject.name.Equals("Cord"))
				{
					this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					AudioSource.PlayClipAtPoint(this.gameManager.sndTick, Vector3.zero);
					this.lampLight.SetActive(true);
                    this.controller.tutorialAnimator.SetInteger("State", 4);
				}
			}
		}
	}
}
