using UnityEngine;

public class Door029Controller : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;

	//Start Find the director object
    void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	//The function to open this door
    public void OpenThisDoor() {
    	//Check the current door state
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed) {
        	//Get the active item
            PickedItem tmpItem = gameManager.GetInventoryController().GetActiveItem();
            //Chec if the item == key
            if (tmpItem != null && tmpItem.gameObject.name.Equals("Key")) {
            	//Extract from inventory
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
                // The key is taken from inventory right away. The door opens and progress is saved
                // later, in the fade's completion callback.
                controller.tutorialAnimator.SetInteger("State", 0);
                //Show the open door
                LeanTween.alpha (gameObject, 0f, 0.5f).setOnComplete (() => {
					controller.OpenDoor();
					// Progress only moves forward. A missing value reads as 1, and a saved room
					// above 30 is left unchanged.
					if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 30) {
	                    PlayerPrefs.SetInt("LastOpenedRoomID", 30);
	                }
	                //Set shared prefs
	                PlayerPrefs.SetInt("Room030State", 1);
	                PlayerPrefs.Save();
				});
            }
        }
    }
}
