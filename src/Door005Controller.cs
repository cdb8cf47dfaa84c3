/*
 * Rechecks the room's five candles after each lighting: a candle whose sprite id is nonzero counts
 * as lit, and once all five are lit the door opens and room 6 is saved as reached.
 */
using UnityEngine;

public class Door005Controller : MonoBehaviour 
{
	public GameObject[] candle;
	private GameManager gameManager;
	public RoomController controller;
	// Use this for initialization
	void Start () 
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Needs candle to hold at least five entries; only indices 0 to 4 are read, and Tutorial runs
	/// before the door check.
	/// </summary>
	public void CheckCandles()
	{
		this.Tutorial();
		if(this.candle[0].GetComponent<tk2dSprite>().spriteId != 0 &&
		   this.candle[1].GetComponent<tk2dSprite>().spriteId != 0 &&
		   this.candle[2].GetComponent<tk2dSprite>().spriteId != 0 &&
		   this.candle[3].GetComponent<tk2dSprite>().spriteId != 0 &&
		   this.candle[4].GetComponent<tk2dSprite>().spriteId != 0)
		{
			this.gameObject.GetComponent<RoomController>().OpenDoor();
			if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 6)
			{
				PlayerPrefs.SetInt("LastOpenedRoomID", 6);
			}
			 
			PlayerPrefs.SetInt("Room006State", 1);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Walks candles in index order and stops at the first unlit one: candles 0 and 1 lit but 2
	/// unlit gives state 4, all five gives 0. The door check in CheckCandles ignores order.
	/// </summary>
	public void Tutorial()
	{
		if(this.candle[0].GetComponent<tk2dSprite>().spriteId != 0)
		{
			this.controller.tutorialAnimator.SetInteger("State", 3);
			if(this.candle[1].GetComponent<tk2dSprite>().spriteId != 0)
			{
				this.controller.tutorialAnimator.SetInteger("State", 4);
				if(this.candle[2].GetComponent<tk2dSprite>().spriteId != 0)
				{
					this.controller.tutorialAnimator.SetInteger("State", 5);
					if(this.candle[3].GetComponent<tk2dSprite>().spriteId != 0)
					{
						this.controller.tutorialAnimator.SetInteger("State", 6);
						if(this.candle[4].GetComponent<tk2dSprite>().spriteId != 0)
						{
							this.controller.tutorialAnimator.SetInteger("State", 0);
						}
					}
				}
			}
		}
	}
}
