/*
 * Finishes room 81's door. CheckLeaves runs after each leaf disappears. Once the three leaves are
 * inactive, it enables the door collider, destroys the machete item and shows the next tutorial
 * hint. Tapping the door then opens it and saves progress for room 82.
 */
using UnityEngine;

public class Door081OpenThisDoor : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;
	public GameObject machete;
	public GameObject[] leaves;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenThisDoor () {
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
			collider.enabled = false;
			controller.tutorialAnimator.SetInteger("State", 0);

			AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);
			controller.OpenDoor();

			// LastOpenedRoomID only ever rises here: a stored 90 is kept, while 81 or the default
			// 1 becomes 82.
			if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 82) {
				PlayerPrefs.SetInt("LastOpenedRoomID", 82);
			}
			
			PlayerPrefs.SetInt("Room082State", 1);
			PlayerPrefs.Save();
			enabled = false;
		}
	}

	public void CheckLeaves () {
		// Only the first three entries of leaves are checked.
		if(!leaves[0].activeSelf && !leaves[1].activeSelf && !leaves[2].activeSelf) {
			collider.enabled = true;
			machete.GetComponent<PickedItem>().DestroyItem();
			controller.tutorialAnimator.SetInteger("State", 5);
		}
	}

}
