/*
 * Advances the wheel puzzle one figure at a time when the lever is pulled: panda, coconut, rabbit,
 * then cake, each changing its sprite only when the wheel's z angle is inside that figure's
 * window. The cake step opens the door.
 */
using UnityEngine;

public class Door009Controller : MonoBehaviour 
{
	public GameObject rabbit;
	public GameObject panda;
	public GameObject cocount;
	public GameObject cake;
	public GameObject wheel;
	public GameObject lever;
	public GameObject game;
    public RoomController controller;

	public void ControlWheel()
	{
		if(this.panda.GetComponent<tk2dSprite>().spriteId == 6)
		{
			if(this.wheel.transform.eulerAngles.z > 40f)
			{
				if(this.wheel.transform.eulerAngles.z < 50f)
				{
					this.panda.GetComponent<tk2dSprite>().SetSprite("Panda");
				}
			}
		}
        
		// Each later stage runs only after the earlier figures have left their starting sprite ids
		// 6, 8 and 12; since the angle windows don't overlap, one call advances at most one
		// figure.
		if(this.panda.GetComponent<tk2dSprite>().spriteId != 6)
		{
			if(this.cocount.GetComponent<tk2dSprite>().spriteId == 8)
			{
				if(this.wheel.transform.eulerAngles.z > 80f)
				{
                    if (this.wheel.transform.eulerAngles.z < 100f)
					{
						this.cocount.GetComponent<tk2dSprite>().SetSprite("Coconut");
					}
				}
			}
		}

		if(this.panda.GetComponent<tk2dSprite>().spriteId != 6)
		{
			if(this.cocount.GetComponent<tk2dSprite>().spriteId != 8)
			{
				if(this.rabbit.GetComponent<tk2dSprite>().spriteId == 12)
				{
					if(this.wheel.transform.eulerAngles.z > 125f)
					{
						if(this.wheel.transform.eulerAngles.z < 145f)
						{
							this.rabbit.GetComponent<tk2dSprite>().SetSprite("Rabbit");
						}
					}

				}
			}
		}

		if(this.panda.GetComponent<tk2dSprite>().spriteId != 6)
		{
			if(this.cocount.GetComponent<tk2dSprite>().spriteId != 8)
			{
				if(this.rabbit.GetComponent<tk2dSprite>().spriteId != 12)
				{
					if(this.cake.GetComponent<tk2dSprite>().spriteId == 15)
					{
						// eulerAngles.z reads between 0 and 360, so this window catches angles
						// from 0 up to 10.
						if(this.wheel.transform.eulerAngles.z >= 0f)
						{
							if(this.wheel.transform.eulerAngles.z < 10f)
							{
								this.cake.GetComponent<tk2dSprite>().SetSprite("Cake");
								this.OpenDoor();
							}
						}
					}
				}
			}
		}
	}

	public void OpenDoor()
	{
		LeanTween.moveLocalY(this.game, -4f, 0.5f).setOnComplete(()=>{
			this.controller.OpenDoor();
			if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 10)
			{
				PlayerPrefs.SetInt("LastOpenedRoomID", 10);
			}
			 
			PlayerPrefs.SetInt("Room010State", 1);
			PlayerPrefs.Save();
		});
		// The lever collider is disabled at once, so it can't be pulled during the 0.5 s drop of
		// the game object; the door opens and room 10 is saved only when that tween finishes.
		this.lever.collider.enabled = false;
	}
}
