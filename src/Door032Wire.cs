using UnityEngine;

/// <summary>
/// Cutting the wire with the Axe clears the dragged items, opens the door and unlocks room 33.
/// </summary>
public class Door032Wire : MonoBehaviour {

	private GameManager gameManager; // Crate the variable of gameManager
	public RoomController controller;
	public Door032Controller doorController;

	private void Start () {
		// Find the game object with tag and get the script
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
	}

	public void Click()
	{
		// Check the door state
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed)
		{
			// Getting the active item from GameManager
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			// With no active item a click does nothing, so the Axe must be selected first.
			if(activeItem != null)
			{
				// Check the name of item
				if(activeItem.gameObject.name.Equals("Axe"))
				{
					// Erase the item from inventory
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					// Play the sound
					AudioSource.PlayClipAtPoint (gameManager.sndTick, Vector3.zero);
					// Hide all the sucessfully dropped items
					foreach(GameObject item in doorController.items)
					{
						// Get the item from the array
						GameObject dragItem = item;
						// Fade out it with LeanTween lib
						LeanTween.alpha(dragItem, 0, 0.5f).setOnComplete(() => {
							// Deactivate the game object
							dragItem.SetActive(false);
						});
					}
					// Change the sprite of bloken wire
					this.gameObject.GetComponent<tk2dSprite>().SetSprite("WireBroken");
					// The broken-wire sprite needs this fixed offset to line up with the wall.
					this.gameObject.transform.localPosition = new Vector3(-1.2f, 0.65f, 0.0f);
					// Play door opening sequence
					controller.OpenDoor();
					// For level select scene. Unlocking the level
					if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 33)
					{
						// Only raise the unlock marker, so replaying an earlier room never lowers
						// progress.
						PlayerPrefs.SetInt("LastOpenedRoomID", 33); // Find the last openned level
					}
					// Saving the player progress
					PlayerPrefs.SetInt("Room033State", 1);
					// Immediately write the progress to disk
					PlayerPrefs.Save();
				}
			}
		}
	}
}
