/*
 * On release, swaps to the scissors item sprite and disables itself.
 */
using UnityEngine;

public class Door100Scissors : MonoBehaviour {	
	public void OnUp() {
		gameObject.GetComponent<tk2dSprite>().SetSprite ("ScissorsItem");
		this.enabled = false;
	}
}
