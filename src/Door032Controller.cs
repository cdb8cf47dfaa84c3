/*
 * Turns a valid keyboard entry into the next puzzle step: while enabled it listens to the
 * KeyboardController, and if the door is still closed it toggles the keyboard, makes every listed
 * item draggable and moves input from the keyboard's collider to the wire's.
 */
using UnityEngine;

public class Door032Controller : MonoBehaviour {

    public KeyboardController keyboardController;

	private GameManager gameManager;
	RoomController controller;
	//The eext PF button keyboard
	public GameObject keyboard;
	//The pull of items that wee need to inable
	public GameObject[] items;
	//The wire that hide a secret port
	public GameObject wire;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		// Open depends on this lookup, so it needs a RoomController on this same object and Start
		// having run.
		controller = GetComponent<RoomController> ();
	}

	void OnEnable() {
		if (keyboardController) {
			keyboardController.OnValidValueEntered += ValidValueEntered;
		}
	}
	
	void OnDisable() {
		if (keyboardController) {
			keyboardController.OnValidValueEntered -= ValidValueEntered;
		}
	}

    public void Open() {
        controller.OpenDoor();
    }
	
	public void ValidValueEntered() {
        // Valid entries after the door opens are ignored.
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed) {
        	keyboard.collider.enabled = false;
        	AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
            keyboardController.ToggleKeyboard();
            foreach(GameObject item in items) {
            	item.GetComponent<tk2dUIDragItem>().enabled = true;
            }
            keyboard.collider.enabled = false;
            wire.collider.enabled = true;
        }
    }
}
