/*
 * Handles two kinds of tap on the shield while the door is closed. With the key selected, it
 * spends the key and cross-fades the shield into its opened version. Once the shield's renderer is
 * hidden, a later tap without the key opens the door and saves room 99 as reached.
 */
using UnityEngine;

public class Door098Shield : MonoBehaviour {	

	private GameManager gameManager;
	public RoomController controller;
	public GameObject openedShield;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenShield() 
	{		
	
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
				
			PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
		
		
			if(pickedItem != null && (pickedItem.gameObject.name.Equals("Key"))) {
				controller.tutorialAnimator.SetInteger ("State", 0);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
				LeanTween.alpha (gameObject, 0.0f, 0.6f).setOnComplete(() => {
					gameObject.renderer.enabled = false;
					controller.tutorialAnimator.SetInteger ("State", 5);
				});
				LeanTween.alpha (openedShield, 1.0f, 0.5f);
			} else {		
                // The renderer is disabled only at the end of the 0.6 s fade, so taps made during
                // the fade do nothing.
                if(!gameObject.renderer.enabled) {
					controller.tutorialAnimator.SetInteger ("State", 0);
					AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);
					controller.OpenDoor();
					if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 99) {
						PlayerPrefs.SetInt("LastOpenedRoomID", 99);
					}
					PlayerPrefs.SetInt("Room099State", 1);
					PlayerPrefs.Save();
				}
			}
		}
	}
}
