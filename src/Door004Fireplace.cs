/*
 * Runs the fireplace in two steps: placing Firewood puts wood in the fire and enables the matches'
 * collider, then using Matches hides the fireplace and wood and reveals the keyboard button. Each
 * step consumes its item and advances the tutorial, to 4 and then 5.
 */
using UnityEngine;

public class Door004Fireplace : MonoBehaviour 
{
	public GameObject fireplace;
	public GameObject firewoodInFire;
	public GameObject keyboardButton;
	private GameManager gameManager;
    public RoomController controller;
    public GameObject matches;
	// Use this for initialization
	void Start () 
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void TakeFireWood()
	{
		PickedItem pickedItem = this.gameManager.GetInventoryController().GetActiveItem();
		if(pickedItem != null)
		{
			if(pickedItem.gameObject.name.Equals("Firewood"))
			{
				AudioSource.PlayClipAtPoint(this.gameManager.sndTick, Vector3.zero);
				this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				this.firewoodInFire.SetActive(true);
				// Enabling the matches collider here ties the matches to the firewood step.
				this.matches.collider.enabled = true;
                this.controller.tutorialAnimator.SetInteger("State", 4);
			}
		}
	}

	public void MakeAFire()
	{
		PickedItem pickedItem = this.gameManager.GetInventoryController().GetActiveItem();
		if(pickedItem != null)
		{
			if(pickedItem.gameObject.name.Equals("Matches"))
			{
				AudioSource.PlayClipAtPoint(this.gameManager.sndMatches, Vector3.zero);
				this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				// Hiding both fire objects and showing the keyboard button hands the room over to
				// the keyboard.
				this.fireplace.SetActive(false);
				this.firewoodInFire.SetActive(false);
				this.keyboardButton.SetActive(true);
                this.controller.tutorialAnimator.SetInteger("State", 5);
			}
		}
	}
}
