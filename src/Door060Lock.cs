/*
 * Accepts the item named Card while the door is closed: it consumes the card and shows it
 * inserted. One second later it lights the lamp, opens the door and records progress; any other
 * item plays an error sound.
 */
using UnityEngine;

public class Door060Lock : MonoBehaviour {

	private GameManager gameManager;

	public RoomController controller;

	public GameObject card;

	public GameObject lamp;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenThisDoor()
	{
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed){
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();

			if(item != null && item.gameObject.name.Equals("Card")){
				controller.tutorialAnimator.SetInteger("State", 0);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);
				card.SetActive(true);
				// Invoke calls Open by its name, so renaming Open means changing this string too.
				Invoke("Open", 1);
			} else {
				AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
			}
		} 
	}

	private void Open()
	{
		lamp.SetActive(true);
		controller.OpenDoor();

		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 61){
			PlayerPrefs.SetInt("LastOpenedRoomID", 61);
		}
		PlayerPrefs.SetInt("Room061State", 1);
		PlayerPrefs.Save();
	}

}
