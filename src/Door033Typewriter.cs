using UnityEngine;

/// <summary>
/// First use inserts the PaperJank item; a later click with anything else prints the code and
/// enables the keyboard.
/// </summary>
public class Door033Typewriter : MonoBehaviour {

	public GameObject paperIn;
	public GameObject paperOut;
	private GameManager gameManager; // Crate the variable of gameManager
	public GameObject keyboard;
	public RoomController controller;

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
			// Check the name of item
			if(activeItem != null && activeItem.gameObject.name.Equals("PaperJank"))
			{
				// Erase the item from invertoy
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				// The else branch only fires once paper is loaded, so the order of clicks matters.
				paperIn.SetActive (true);
			}
			else if (paperIn.activeSelf)
			{
				// Close paperIn sprite
				paperIn.SetActive (false);
				// Open paperOut sprite
				paperOut.SetActive (true);
				// Indigate the next level
				controller.tutorialAnimator.SetInteger("State", 5);
				// Deactivate typewriter collider for another actions
				this.gameObject.collider.enabled = false;
				// Activate keyboard
				keyboard.collider.enabled = true;
				// Deactivate the script
				this.enabled = false;
			}
		}
	}
}
