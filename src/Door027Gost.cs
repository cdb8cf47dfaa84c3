using UnityEngine;

public class Door027Gost : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;
	public GameObject bearHead;
	public GameObject chair;

	//Start Find the director object
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		// This starts an endless pulse between alpha 0.8 and 1. Each tween's completion starts the
		// next, so it never ends on its own.
		AlphaGost ();
        bearHead.collider.enabled = true;
        chair.collider.enabled = true;
	}

	private void AlphaGost() {
		LeanTween.alpha (gameObject, 0.8f, 1f).setOnComplete(()=>{
			LeanTween.alpha(gameObject, 1f, 1f).setOnComplete(()=>{
				AlphaGost();
			});
		});
	}

	//The function call if you click to the gost
    public void TakeBear() {
    	//Check the current door state
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed) {
        	//Get the active item
            PickedItem tmpItem = gameManager.GetInventoryController().GetActiveItem();
            //Chec if the item == bear
            if (tmpItem != null && tmpItem.gameObject.name.Equals("Bear")) {
            	//Extract from inventory
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                //Play the sound
                AudioSource.PlayClipAtPoint(gameManager.sndChildeLaugh, Vector3.zero);
                controller.tutorialAnimator.SetInteger("State", 0);
                // The door opens and progress is saved only after the one-second fade finishes.
                LeanTween.cancel(gameObject);
                LeanTween.alpha (gameObject, 0f, 1f).setOnComplete (() => {
					Open ();
					gameObject.SetActive (false);
				});
            }
        }
    }

    private void Open() {
    	//Show the answer
		controller.OpenDoor();
        // Progress only moves forward. A missing value reads as 1, and a saved room above 28 is
        // left unchanged.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 28) {
            PlayerPrefs.SetInt("LastOpenedRoomID", 28);
        }
        //Set shared pref
        PlayerPrefs.SetInt("Room028State", 1);
        PlayerPrefs.Save();
    }
}
