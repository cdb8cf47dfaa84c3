using UnityEngine;

public class Door031Lock : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;

    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    //The fuunction to open the next door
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
                // The key is taken at once. The door opens and progress is saved after the
                // half-second fade.
                LeanTween.alpha(gameObject, 0f, 0.5f).setOnComplete(()=>{
                	//Call this function from the controller to show the arrow
					controller.OpenDoor();
	                // Progress only moves forward. A missing value reads as 1, and a saved room
	                // above 32 is left unchanged.
	                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 32) {
	                    PlayerPrefs.SetInt("LastOpenedRoomID", 32);
	                }
	                PlayerPrefs.SetInt("Room032State", 1);
	                PlayerPrefs.Save();
                    // The lock is deactivated only after the save in the same callback.
                    gameObject.SetActive(false);
                    this.enabled = false;
				});
            }
        }
    }
}
