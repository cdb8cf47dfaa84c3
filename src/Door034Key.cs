using UnityEngine;

/// <summary>
/// The key drops into view on Start; using the Key item lowers the hand, opens the door and unlocks
/// room 35.
/// </summary>
public class Door034Key : MonoBehaviour {

	private GameManager gameManager; // Crate the variable of gameManager
	public RoomController controller;
	public GameObject hand;
	public GameObject[] buttons;

	private void Start () {
		// Find the game object with tag and get the script
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
		// Start runs when the key is first activated by Door034Lever, so the drop plays at that
		// moment.
		LeanTween.moveLocalY (this.gameObject, -2.2f, 0.4f).setOnComplete (() => 
		                                                                   {AudioSource.PlayClipAtPoint (gameManager.sndTick, Vector3.zero);
			controller.tutorialAnimator.SetInteger("State", 6);});
	}

	public void OpenThisDoor()
	{
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed)
		{
			// Getting the active item from GameManager
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if(activeItem != null)
			{
				// Check the name of item
				if(activeItem.gameObject.name.Equals("Key"))
				{
					// Erase the item from invertoy
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					// Disable the colliders for buttons
					foreach(GameObject button in buttons)
					{
						// Buttons are locked so the dials cannot change while the hand moves.
						button.collider.enabled = false;
					}
					// Close the button indicator
					controller.tutorialAnimator.SetInteger ("State", 0);
					// Play the sound
					AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Vector3.zero);
					// Progress is saved only after the hand animation finishes, so leaving
					// mid-tween saves nothing.
					LeanTween.moveLocalY(hand, -2.7f, 0.4f).setOnComplete(() =>
					                                                      {
						// Play door opening sequence
						controller.OpenDoor();
						// For level select scene. Unlocking the level
						if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 35)
						{
							// Only raise the unlock marker, never lower it.
							PlayerPrefs.SetInt("LastOpenedRoomID", 35); // Find the last openned level
						}
						// Saving the player progress
						PlayerPrefs.SetInt("Room035State", 1);
						// Immediately write the progress to disk
						PlayerPrefs.Save();
					});
				}
			}
		}
	}
}
