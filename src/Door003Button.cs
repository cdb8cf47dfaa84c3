/*
 * Pressing the button opens the room's door, clears the tutorial state, records room 4 as reached
 * and turns this component off.
 */
using UnityEngine;

public class Door003Button : MonoBehaviour 
{
    public RoomController controller;

	void Click()
	{
		this.gameObject.GetComponent<tk2dSprite>().SetSprite("Button_pressed");
        this.controller.tutorialAnimator.SetInteger("State", 0);
        this.controller.OpenDoor();
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 4)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 4);
		}
		 
		PlayerPrefs.SetInt("Room004State", 1);
		PlayerPrefs.Save();
		this.enabled = false;
	}
}
