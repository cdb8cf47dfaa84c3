/*
 * Shows the lever up while pressed; on release it shows the lever down, lets the controller try to
 * advance the puzzle, then refreshes the tutorial.
 */
using UnityEngine;

public class Door009Lever : MonoBehaviour 
{
	public GameObject lever;
	public Door009Controller controller;
	public Door009Wheel wheelController;

	public void OnDown()
	{
		this.lever.GetComponent<tk2dSprite>().SetSprite("LeverUp");
	}

	public void OnRelease()
	{
		this.lever.GetComponent<tk2dSprite>().SetSprite("LeverBottom");
		this.controller.ControlWheel();
		this.wheelController.Tutorial();
	}
}
