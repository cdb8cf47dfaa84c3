/*
 * Opens room 82's door after five correct picture clicks. Update polls the counter i, which
 * Door082ChangePic raises and resets. At exactly 5, it disables every picture's collider and, if
 * the door is closed, opens it and saves progress for room 83.
 */
using UnityEngine;

public class Door082Controller : MonoBehaviour {
	
	public RoomController controller;
	private GameManager gameManager;
	public bool isRight;
	private bool isActive;
	public GameObject[] items;
	public int i;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void Update () {
		if(i == 5) {
			// isActive makes this block run once, even though i stays at 5 on later frames.
			if(!isActive) {
				isActive = true;
				foreach(GameObject item in items) {
					item.collider.enabled = false;
				}

				if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
					controller.OpenDoor();

					// Progress only rises: a stored value below 83 becomes 83, and a higher one is
					// kept.
					if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 83) {
						PlayerPrefs.SetInt("LastOpenedRoomID", 83);
					}
								
					PlayerPrefs.SetInt("Room083State", 1);
					PlayerPrefs.Save();
					enabled = false;
				}
			}
		}
	}

}
