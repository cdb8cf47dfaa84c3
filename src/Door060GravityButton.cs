/*
 * Toggles gravity for every listed item. The first click shows the button, sets tutorial state 0
 * and lifts the items. The next click hides the button, disables its collider until the items
 * land, sets state 1 and drops them.
 */
using UnityEngine;

public class Door060GravityButton : MonoBehaviour {

	public GameObject[] items;

	public RoomController controller;

	private bool isActive = true;

	public void Click()
	{
		if (isActive) {
			controller.tutorialAnimator.SetInteger("State", 0);
			renderer.enabled = true;
			isActive = false;
			foreach (GameObject item in items) {
				item.GetComponent<Door060Gravity>().SetOffGravity();
			}
		} else {
			collider.enabled = false;
			isActive = true;
			renderer.enabled = false;
			controller.tutorialAnimator.SetInteger("State", 1);
			foreach (GameObject item in items) {
				item.GetComponent<Door060Gravity>().SetOnGravity();
			}
		}
	}
}
