/*
 * Handles the gift and door in room 7: cutting the gift with Scissors opens it and shows the key,
 * and using the Key on the door opens it and saves progress to room 8.
 */
using UnityEngine;

public class Door007OpenGift : MonoBehaviour 
{
	public GameObject gift;
	private GameManager gameManager;
	public GameObject key;
    public RoomController controller;

	// Use this for initialization
	void Start () 
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenGift()
	{
		// The gift can be cut only once its world x is at or below 0.
		if(this.gift.transform.position.x <= 0f)
		{
			PickedItem pickedItem = this.gameManager.GetInventoryController().GetActiveItem();
			if(pickedItem != null)
			{
				if(pickedItem.gameObject.name.Equals("Scissors"))
				{
					AudioSource.PlayClipAtPoint(this.gameManager.sndTick, Vector3.zero);
                    this.controller.tutorialAnimator.SetInteger("State", 3);
					this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					this.gift.transform.localPosition = new Vector2(-0.15f, -2.6f);
					this.gift.GetComponent<tk2dSprite>().SetSprite("OpenGift");
					// Disabling the gift's collider stops it from being cut again after it is
					// opened.
					this.gift.collider.enabled = false;
					this.key.SetActive(true);
				}
			}
		}
	}
	
	public void OpenDoor()
	{
		PickedItem pickedItem = this.gameManager.GetInventoryController().GetActiveItem();
		if(pickedItem != null)
		{
			if(pickedItem.gameObject.name.Equals("Key"))
			{
				this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                this.controller.tutorialAnimator.SetInteger("State", 0);
                this.controller.OpenDoor();
				// The stored room id is only raised, never lowered, before Room008State is set and
				// saved.
				if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 8)
				{
					PlayerPrefs.SetInt("LastOpenedRoomID", 8);
				}
				 
				PlayerPrefs.SetInt("Room008State", 1);
				PlayerPrefs.Save();
			}
		}
	}
}
