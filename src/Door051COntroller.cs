/*
 * Opens the door and saves room 52 as unlocked, but only when both fly[0] and fly[1] are inactive.
 * The array must hold at least two entries.
 */
using UnityEngine;

// Attached to room controller

public class Door051COntroller : MonoBehaviour {
    public GameObject[] fly;

    /// <summary>
    /// The trap calls this after each snap. Calls made while a fly is still active do nothing.
    /// </summary>
    public void ControlFly()
    {
        if (fly[0].activeSelf == false)
        {
            if (fly[1].activeSelf == false)
            {
                gameObject.GetComponent<RoomController>().OpenDoor();
				if ( PlayerPrefs.GetInt( "LastOpenedRoomID", 1) < 52 )
				{
					PlayerPrefs.SetInt( "LastOpenedRoomID", 52 );
				}
                PlayerPrefs.SetInt("Room052State", 1);
                PlayerPrefs.Save();
            }
        }
    }
}
