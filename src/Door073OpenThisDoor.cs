/*
 * Opens the door on click while it is closed, resets the tutorial to state 0 and saves room 74 as
 * unlocked.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class Door073OpenThisDoor : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void OpenThisDoor()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            controller.tutorialAnimator.SetInteger("State", 0);
            controller.OpenDoor();

            // LastOpenedRoomID defaults to 1 and is only ever raised, so a record above 74 is
            // kept.
            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 74)
            {
                PlayerPrefs.SetInt("LastOpenedRoomID", 74);
            }
		
            PlayerPrefs.SetInt("Room074State", 1);
            PlayerPrefs.Save();
        }
    }
}
