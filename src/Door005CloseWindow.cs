/*
 * Hides the window object and moves the tutorial to state 2.
 */
using UnityEngine;

public class Door005CloseWindow : MonoBehaviour 
{
	public GameObject window;
	public RoomController controller;

	public void CloseWindow()
	{
		this.window.SetActive(false);
		this.controller.tutorialAnimator.SetInteger("State", 2);
	}
}
