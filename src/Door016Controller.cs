using UnityEngine;

/// <summary>
/// Room 16's puzzle: each piece calls OpenDoor as it snaps into place, and the door opens once every piece is in.
/// </summary>
public class Door016Controller : MonoBehaviour
{
	public Door016Pazzle[] pieces;
	public RoomController controller;
	GameManager gameManager;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenDoor()
	{
		// A piece disables itself once it is in place.
		foreach (Door016Pazzle piece in pieces)
		{
			if (piece.enabled)
			{
				return;
			}
		}
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
		{
			controller.OpenDoor();
			controller.tutorialAnimator.SetInteger("State", 0);
			if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 17)
			{
				PlayerPrefs.SetInt("LastOpenedRoomID", 17);
			}

			PlayerPrefs.SetInt("Room017State", 1);
			PlayerPrefs.Save();
		}
	}
}
