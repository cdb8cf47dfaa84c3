using UnityEngine;

/// <summary>
/// Watches the three symbols and opens the door when they match, unlocking room 36.
/// </summary>
public class Door035Controller : MonoBehaviour {

	public RoomController controller;
	public GameObject[] symbols;

	void Update () {
		// Compares sprite ids, so reordering the sprite collection changes the answer.
		if(symbols[0].GetComponent<tk2dSprite>().spriteId == 4)
		{
			controller.tutorialAnimator.SetInteger ("State", 2);
			if(symbols[1].GetComponent<tk2dSprite>().spriteId == 0)
			{
				controller.tutorialAnimator.SetInteger ("State", 3);
				if(symbols[2].GetComponent<tk2dSprite>().spriteId == 0)
				{
					// Opening happens inside Update, so the script is disabled at the end to avoid
					// reopening each frame.
					controller.tutorialAnimator.SetInteger("State", 0);
					// Deactivate all symbols
					foreach(GameObject symbol in symbols)
					{
						symbol.collider.enabled = false;
					}
					// Play door opening sequence
					controller.OpenDoor();
					// For level select scene. Unlocking the level
					if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 36)
					{
						PlayerPrefs.SetInt("LastOpenedRoomID", 36); // Find the last openned level
					}
					// Saving the player progress
					PlayerPrefs.SetInt("Room036State", 1);
					// Immediately write the progress to disk
					PlayerPrefs.Save();
					
					// Desactivate the script
					this.enabled = false;
				}
			}
		}
		else
		{
			controller.tutorialAnimator.SetInteger ("State", 1);
		}
	}
}
