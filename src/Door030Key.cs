using UnityEngine;

/// <summary>
/// Clicked while holding "Rat". The object turns into a key sprite, moves and turns, and then
/// becomes pickable.
/// </summary>
public class Door030Key : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;

	//Start Find the director object
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	//The function call if you click to the key
    public void ShowKey() {
    	//Check the current door state
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed) {
        	//Get the active item
            PickedItem tmpItem = gameManager.GetInventoryController().GetActiveItem();
            //Chec if the item == rat
            if (tmpItem != null && tmpItem.gameObject.name.Equals("Rat")) {
            	//Extract from inventory
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                //Change the sprite
                gameObject.GetComponent<tk2dSprite>().SetSprite("Key");
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                controller.tutorialAnimator.SetInteger("State", 0);
                //Animation
				LeanTween.moveLocal(gameObject, new Vector3(-1f, -1.5f, -1f), 0.8f);
				LeanTween.rotateZ(gameObject, -60f, 0.8f).setOnComplete (() => {
					AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
					gameObject.GetComponent<PickedItem>().enabled = true;
                	controller.tutorialAnimator.SetInteger("State", 5);
					// The component is disabled only after the animation, so the pickup is enabled
					// first.
					this.enabled = false;
				});
            }
        }
    }
}
