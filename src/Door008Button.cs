/*
 * Each press flips every linked lamp on or off and alternates the button between its Button and
 * ButtonAction sprites, then lets Door008Controller update the tutorial.
 */
using UnityEngine;

public class Door008Button : MonoBehaviour 
{
	private int activityButton;
	public GameObject button;
	public GameObject[] lamps;
    public Door008Controller controller;

	public void ActivityLamp()
	{
		bool isActive = true;

		foreach(GameObject lamp in this.lamps)
		{
			lamp.SetActive(lamp.activeSelf ^ isActive);	
		}

		this.ActivityButton();
		this.controller.Tutorial();
	}

	public void ActivityButton()
	{
		// The counter cycles 0, 1, 0, so the first press shows ButtonAction.
		this.activityButton ++;
		if(this.activityButton > 1)
		{
			this.activityButton = 0;
		}

		switch(this.activityButton)
		{
			case 0:
				this.button.GetComponent<tk2dSprite>().SetSprite("Button");
				break;
			case 1:
				this.button.GetComponent<tk2dSprite>().SetSprite("ButtonAction");
				break;
		}
	}
}
