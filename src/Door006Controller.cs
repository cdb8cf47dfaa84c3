using UnityEngine;

/// <summary>
/// Builds the entered code one button value at a time and checks it as a prefix of validValue. A
/// wrong or overlong entry plays a buzz, resets the code, makes every button transparent and sets
/// tutorial state 1; a full match disables the buttons' colliders, opens the door and records room
/// 7.
/// </summary>
public class Door006Controller : MonoBehaviour 
{
	public string validValue;
	private string currentValue;
	public RoomController controller;
	public Door006Button[] buttons;
	private GameManager gameManager;

	// Use this for initialization
	void Start () 
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		this.currentValue = string.Empty;
	}
	
	public void PutValue(string value)
	{
		this.currentValue += value;
		if(this.currentValue.Length > this.validValue.Length)
		{
			AudioSource.PlayClipAtPoint(this.gameManager.sndDz, Vector3.zero);
			this.currentValue = string.Empty;
			this.controller.tutorialAnimator.SetInteger("State", 1);
			foreach(Door006Button button in this.buttons)
			{
				button.GetComponent<tk2dSprite>().color = new Color32(255, 255, 255, 0);
			}
		}
		else
		{
			if(!this.validValue.Substring(0, this.currentValue.Length).Equals(this.currentValue))
			{
				AudioSource.PlayClipAtPoint(this.gameManager.sndDz, Vector3.zero);
				this.currentValue = string.Empty;
				this.controller.tutorialAnimator.SetInteger("State", 1);
				foreach(Door006Button button in this.buttons)
				{
					button.GetComponent<tk2dSprite>().color = new Color32(255, 255, 255, 0);
				}
			}
			else
			{
				if(this.validValue.Equals(this.currentValue))
				{
					foreach(Door006Button button in this.buttons)
					{
						button.collider.enabled = false;
					}
					this.controller.tutorialAnimator.SetInteger("State", 0);
					this.controller.OpenDoor();
					if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 7)
					{
						PlayerPrefs.SetInt("LastOpenedRoomID", 7);
					}
					 
					PlayerPrefs.SetInt("Room007State", 1);
					PlayerPrefs.Save();
					return;
				}
			}
		}
		// After a correct prefix or a reset, the tutorial state is the next expected character as
		// a digit: with validValue "213" and "2" entered it becomes 1, and after a reset it is 2.
		// int.Parse throws if that character is not a digit.
		this.controller.tutorialAnimator.SetInteger("State", int.Parse(this.validValue.Substring(this.currentValue.Length, 1)));
	}
}
