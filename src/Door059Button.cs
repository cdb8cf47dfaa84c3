/*
 * A glass-covered button. Using the item named Hummer consumes it and swaps in the broken-glass
 * sprite. Otherwise, a press opens the door only when the sprite id is 6, records room progress
 * and disables this button; any other sprite gives an error sound.
 */
using UnityEngine;

public class Door059Button : MonoBehaviour {

	private GameManager gameManager;

	public RoomController controller;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void BrokenGlass()
	{
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed){
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();

			if(item != null && item.gameObject.name.Equals("Hummer")){		// Hummer
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndGlass, Vector3.zero);
				gameObject.GetComponent<tk2dSprite>().SetSprite("BrokenGlassButton");
			} else {
				// The comparison uses the sprite id, while the sprite was set by the name
				// BrokenGlassButton.
				if(gameObject.GetComponent<tk2dSprite>().spriteId == 6){
					collider.enabled = false;
					AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);
					controller.tutorialAnimator.SetInteger("State", 0);
					controller.OpenDoor();

					// The saved room id is only raised, never lowered.
					if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 60){
						PlayerPrefs.SetInt("LastOpenedRoomID", 60);
					}
					PlayerPrefs.SetInt("Room060State", 1);
					PlayerPrefs.Save();
					this.enabled = false;
				} else {
					AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
				}
			}
		} 
	}
}
