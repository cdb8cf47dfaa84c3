using UnityEngine;

/// <summary>
/// Strength tester used with the "Molot" item. A short press sends the puck to a random height. A
/// hold of at least 1.5 seconds sends it to the top and shows the key.
/// </summary>
public class Door029Dinamometr : MonoBehaviour {

	//The shaiba object
	public GameObject shaiba;
	//The current shaiba possition
	private float height;
	//Handle the button press
	private bool isBusy;
	private GameManager gameManager;
	public RoomController controller;
	private bool isDownButton;
	//The key after real self explanated
	public GameObject key;
	//The hold timer (on this timer wee see if the button hold or general click)
	private float timer = 1f;

	//Start Find the director object
    void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	void Update() {
		//Update the hold timer
		if (isDownButton) {
			// The timer starts at 1, so the 2.5 threshold in OnUp is reached after 1.5 seconds of
			// holding.
			timer += Time.deltaTime;
		}
	}

    //The function to change the sphere position on mouse down
	public void OnDown() {
		//Check the room state
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed) {
        	//Get the active item
            PickedItem tmpItem = gameManager.GetInventoryController().GetActiveItem();
            //Check if the item is a hummer
            if (tmpItem != null && tmpItem.gameObject.name.Equals("Molot")) {
            	//Enable the button hold flag
                isDownButton = true;
            }
        }
    }

    //The function to change the sphere position on mouse up
    public void OnUp() {
    	//Check the room state
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed) {
        	//Get the active item
            PickedItem tmpItem = gameManager.GetInventoryController().GetActiveItem();
            //Check if the item is a hummer
            if (tmpItem != null && tmpItem.gameObject.name.Equals("Molot")) {
            	//Play click sound
            	if (!isBusy) {
            		// The tick plays only when no puck animation is running.
            		AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
            	}
            	//Disable the button hold flag
                isDownButton = false;
                //Check the timer
                if (timer >= 2.5f) {
                	//If the press was long - execute method
                	LongClick();
                } else {
                	//Else execute the regular method
                	ClickOnDinamometr();
                }
                // The timer is reset to its start value after every press, so the next hold is
                // timed from scratch.
                timer = 1f;
            }
        }
    }

    //The method for general click
    private void ClickOnDinamometr() {
    	//Check this the object is busy (play an animation)
    	if (!isBusy) {
    		//Set the busy flag
    		isBusy = true;
    		//Random height of the spher
    		height = Random.Range(-1f, 0.8f);
    		//Move the sphere to the choosen position
    		LeanTween.moveLocalY (shaiba, height, 0.8f).setOnComplete (() => {
				//Back it to a default position
				LeanTween.moveLocalY(shaiba, -1.35f, 1f).setOnComplete(()=>{
					//Remove the busy flag
					isBusy = false;
				});
			});
    	}
    }

    //The method for hold click method
    private void LongClick() {
    	//Check if the zone is not busy
    	if (!isBusy) {
    		//Set the busy flag
    		isBusy = true;
    		//Remove the active element
			gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
			//Move the sphere to a max position
			LeanTween.moveLocalY(shaiba, 1f, 0.7f).setOnComplete (() => {
				//Show the real key
				key.SetActive(true);
				// The key is shown when the puck reaches the top, before it falls back.
				controller.tutorialAnimator.SetInteger("State", 4);
				//Play a sound
				AudioSource.PlayClipAtPoint(gameManager.sndMetal, Vector3.zero);
				//Move back the sphere to the default position
				LeanTween.moveLocalY(shaiba, -1.35f, 1f).setOnComplete(()=>{
					//Disable this component
					this.enabled = false;
				});
			});
    	}
    }
}
