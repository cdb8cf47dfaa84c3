/*
 * Opens the door once all six lamps are active and the door is closed, saving progress to room 9
 * and disabling the six button colliders. Tutorial reads the buttons' sprite ids to advance the
 * hint state.
 */
using UnityEngine;

public class Door008Controller : MonoBehaviour 
{
	public GameObject[] lamps;
	private GameManager gameManager;
	public GameObject[] button;
	public RoomController controller;

	void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenDoor()
	{
		// Needs lamps and button to hold at least six entries each.
		if(this.lamps[0].activeSelf && 
		   this.lamps[1].activeSelf &&
		   this.lamps[2].activeSelf &&
		   this.lamps[3].activeSelf &&
		   this.lamps[4].activeSelf &&
		   this.lamps[5].activeSelf)
		{
			if(this.gameManager.GetDoorState() == (int) DoorState.IsClosed)
			{
				this.gameObject.GetComponent<RoomController>().OpenDoor();
                this.controller.tutorialAnimator.SetInteger("State", 0);
				if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 9)
				{
					PlayerPrefs.SetInt("LastOpenedRoomID", 9);
				}
				 
				PlayerPrefs.SetInt("Room009State", 1);
				PlayerPrefs.Save();
				this.button[0].collider.enabled = false;
				this.button[1].collider.enabled = false;
				this.button[2].collider.enabled = false;
				this.button[3].collider.enabled = false;
				this.button[4].collider.enabled = false;
				this.button[5].collider.enabled = false;
			}
		}
	}

	public void Tutorial()
	{
		// Buttons are tested in index order against sprite id 9 in the pattern not 9, 9, not 9, 9,
		// not 9, not 9; each match raises the state from 2 up to 6, and a full match calls
		// OpenDoor, which still requires all lamps. Button 0 at id 9 gives state 1.
		if(this.button[0].GetComponent<tk2dSprite>().spriteId != 9)
		{
			this.controller.tutorialAnimator.SetInteger("State", 2);
			if(this.button[1].GetComponent<tk2dSprite>().spriteId == 9)
			{
				this.controller.tutorialAnimator.SetInteger("State", 3);
				if(this.button[2].GetComponent<tk2dSprite>().spriteId != 9)
				{
					this.controller.tutorialAnimator.SetInteger("State", 4);
					if(this.button[3].GetComponent<tk2dSprite>().spriteId == 9)
					{
						this.controller.tutorialAnimator.SetInteger("State", 5);
						if(this.button[4].GetComponent<tk2dSprite>().spriteId != 9)
						{
							this.controller.tutorialAnimator.SetInteger("State", 6);
							if(this.button[5].GetComponent<tk2dSprite>().spriteId != 9)
							{
								this.OpenDoor();
							}
						}
					}
				}
			}
		}
		else
		{
			this.controller.tutorialAnimator.SetInteger("State", 1);
		}
	}
}
