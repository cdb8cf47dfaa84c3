/*
 * Turns the puzzle wheel and keeps the tutorial state pointing at the next move. Left and Right
 * tween the z angle by -90 and +135 degrees over 0.5 s; isBusy blocks new turns until the tween
 * completes, when Tutorial runs. Tutorial picks the current figure from the panda, coconut, rabbit
 * and cake sprite ids and sets 3 when the wheel is inside that figure's window, 2 inside a window
 * one Left away, 1 otherwise, and 0 when all are done.
 */
using UnityEngine;


public class Door009Wheel : MonoBehaviour
{

	public GameObject wheel;
	public bool isBusy;
    public RoomController controller;
	public GameObject panda;
	public GameObject cocount;
	public GameObject rabbit;
	public GameObject cake;
	private GameManager gameManager;

	void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void Left()
	{
		if(!this.isBusy)
		{
			this.isBusy = true;
			AudioSource.PlayClipAtPoint(this.gameManager.sndPushToInventory, Vector3.zero);
			// Angles read back wrap into 0 to 360: from 0 one Left reads 270, and Right then Left
			// gives 135 then 45, the panda window.
			LeanTween.rotateZ(this.wheel,this.wheel.transform.eulerAngles.z - 90f, 0.5f).setOnComplete(()=>{
				this.isBusy = false;
				this.Tutorial();
				Debug.Log(this.wheel.transform.eulerAngles.z.ToString());
			});
		}
	}

	public void Right()
	{
		if(!this.isBusy)
		{
			this.isBusy = true;
			AudioSource.PlayClipAtPoint(this.gameManager.sndPushToInventory, Vector3.zero);
			LeanTween.rotateZ(this.wheel,this.wheel.transform.eulerAngles.z + 135f, 0.5f).setOnComplete(()=>{
				this.isBusy = false;
				this.Tutorial();
				Debug.Log(this.wheel.transform.eulerAngles.z.ToString());
			});
		}
	}

	public void Tutorial()
	{
		// Panda stage: 40 to 50 gives 3, and 125 to 145 gives 2 because one Left from 135 reaches
		// 45.
		if(this.panda.GetComponent<tk2dSprite>().spriteId != 5)
		{
			if(this.wheel.transform.eulerAngles.z > 40f)
			{
				if(this.wheel.transform.eulerAngles.z < 50f)
				{
					this.controller.tutorialAnimator.SetInteger("State", 3);
				}
				else
				{
					this.controller.tutorialAnimator.SetInteger("State", 1);
				}
			}
			else
			{
				this.controller.tutorialAnimator.SetInteger("State", 1);
			}
			if(this.wheel.transform.eulerAngles.z > 125f)
			{
				if(this.wheel.transform.eulerAngles.z < 145f)
				{
					this.controller.tutorialAnimator.SetInteger("State", 2);
				}
			}
		}
		else
		{
			this.controller.tutorialAnimator.SetInteger("State", 1);
			// Coconut stage: 80 to 100 gives 3, and 170 to 190 gives 2, one Left away.
			if(this.cocount.GetComponent<tk2dSprite>().spriteId != 7)
			{
				if(this.wheel.transform.eulerAngles.z > 80f)
				{
					if(this.wheel.transform.eulerAngles.z < 100f)
					{
						this.controller.tutorialAnimator.SetInteger("State", 3);
					}
					else
					{
						this.controller.tutorialAnimator.SetInteger("State", 1);
					}
				}
				else
				{
					this.controller.tutorialAnimator.SetInteger("State", 1);
				}
				if(this.wheel.transform.eulerAngles.z > 170f)
				{
					if(this.wheel.transform.eulerAngles.z < 190f)
					{
						this.controller.tutorialAnimator.SetInteger("State", 2);
					}
				}
			}
			else
			{
				this.controller.tutorialAnimator.SetInteger("State", 1);
				// Rabbit stage: 125 to 145 gives 3, and 215 to 235 gives 2, one Left away.
				if(this.rabbit.GetComponent<tk2dSprite>().spriteId != 14)
				{
					if(this.wheel.transform.eulerAngles.z > 125f)
					{
						if(this.wheel.transform.eulerAngles.z < 145f)
						{
							this.controller.tutorialAnimator.SetInteger("State", 3);
						}
						else
						{
							this.controller.tutorialAnimator.SetInteger("State", 1);
						}
					}
					else
					{
						this.controller.tutorialAnimator.SetInteger("State", 1);
					}
					if(this.wheel.transform.eulerAngles.z > 215f)
					{
						if(this.wheel.transform.eulerAngles.z < 235f)
						{
							this.controller.tutorialAnimator.SetInteger("State", 2);
						}
					}
				}
				else
				{
					this.controller.tutorialAnimator.SetInteger("State", 1);
					// Cake stage: 0 to 10 gives 3; 260 to 280, 170 to 190 and 80 to 100 give 2,
					// each one Left short of the next: 270, 180, 90, 0.
					if(this.cake.GetComponent<tk2dSprite>().spriteId != 10)
					{
						if(this.wheel.transform.eulerAngles.z >= 0f)
						{
							if(this.wheel.transform.eulerAngles.z < 10f)
							{
								this.controller.tutorialAnimator.SetInteger("State", 3);
							}
							else
							{
								this.controller.tutorialAnimator.SetInteger("State", 1);
							}
						}
						else
						{
							this.controller.tutorialAnimator.SetInteger("State", 1);
						}
						if(this.wheel.transform.eulerAngles.z > 260f)
						{
							if(this.wheel.transform.eulerAngles.z < 280f)
							{
								this.controller.tutorialAnimator.SetInteger("State", 2);
							}
						}
						if(this.wheel.transform.eulerAngles.z > 170f)
						{
							if(this.wheel.transform.eulerAngles.z < 190f)
							{
								this.controller.tutorialAnimator.SetInteger("State", 2);
							}
						}
						if(this.wheel.transform.eulerAngles.z > 80f)
						{
							if(this.wheel.transform.eulerAngles.z < 100f)
							{
								this.controller.tutorialAnimator.SetInteger("State", 2);
							}
						}
					}
					else
					{
						this.controller.tutorialAnimator.SetInteger("State", 0);
					}
				}
			}
		}
	}
}
