using UnityEngine;

public class Door030Controller : MonoBehaviour {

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
                controller.tutorialAnimator.SetInteger("State", 0);
                //Show the open door
				controller.OpenDoor();
                // Progress only moves forward. A missing value reads as 1, and a saved room above
                // 31 is left unchanged.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 31) {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 31);
                }
                //Set shared pref
                PlayerPrefs.SetInt("Room031State", 1);
                // Saving here writes progress immediately instead of waiting for the app to quit.
                PlayerPrefs.Save();
            }
        }
    }
}
