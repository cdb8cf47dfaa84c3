/*
 * Makes its sprite fully opaque white and passes its value string to the controller.
 */
using UnityEngine;

public class Door006Button : MonoBehaviour 
{
	public string value;
	public Door006Controller controller;

	public void Click()
	{
		this.gameObject.GetComponent<tk2dSprite>().color = new Color32(255, 255, 255, 255);
		this.controller.PutValue(this.value);
	}
}
