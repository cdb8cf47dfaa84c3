using UnityEngine;

public class Door028Book : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;

	//Start Find the director object
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	//The function call if you click to the book
    public void ClickOnBook() {
    	//Check the current door state
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed) {
        	//Get the active item
            PickedItem tmpItem = gameManager.GetInventoryController().GetActiveItem();
            //Chec if the item == book
            if (tmpItem != null && tmpItem.gameObject.name.Equals("Book")) {
            	//Extract from inventory
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                // Showing the placed book and enabling the slide script turn this click into the
                // drag step of the puzzle.
                gameObject.renderer.enabled = true;
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                gameObject.GetComponent<Door028SlideBook>().enabled = true;
                // Door028SlideBook checks this renderer before revealing the box.
                this.enabled = false;
            }
        }
    }
}
