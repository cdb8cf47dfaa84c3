/*
 * Takes the punched ticket. When the door is closed and the active item is named TicketInPuncher,
 * it removes the item from its cell and fades this object out. After the fade it hides the object,
 * opens the door, fades the lever and saves progress for room 96.
 */
using UnityEngine;

public class Door095Heck : MonoBehaviour {
	private GameManager gameManager;
	public RoomController controller;
	public GameObject lever;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void TakeTicket() 
	{
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed) 
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.gameObject.name.Equals("TicketInPuncher")) 
			{
				controller.tutorialAnimator.SetInteger("State", 0);
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				LeanTween.alpha(gameObject, 0.0f, 0.5f).setOnComplete(() => 
				{
					gameObject.SetActive(false);
					controller.OpenDoor();
					LeanTween.alpha(lever, 0.0f, 0.5f);

					// This only raises the saved room id, so a later room already stored is kept.
					if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 96)
					{
						PlayerPrefs.SetInt("LastOpenedRoomID", 96);
					}
					
					PlayerPrefs.SetInt("Room096State", 1);
					PlayerPrefs.Save();
				});
			}
		}
	}
}
