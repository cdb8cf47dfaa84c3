/*
 * Sets every listed item back to the "LightenBrick" sprite, then sends this component's value to
 * the door controller as one password character.
 */
using UnityEngine;

public class Door061Reset : MonoBehaviour {
	
	public GameObject[] items;
	public RoomController controller;
	public Door061Controller doorController;

	public string value;
	
	
	public void Reset(){
		foreach (GameObject brick in items)
		{
			brick.GetComponent<tk2dSprite>().SetSprite("LightenBrick");
		}
		doorController.enterPasswordChar(value);
	}
	
}
