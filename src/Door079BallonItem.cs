/*
 * Shows this object's renderer whenever OnUp is called.
 */
using UnityEngine;


public class Door079BallonItem : MonoBehaviour {
	
	public void OnUp(){
		renderer.enabled = true;
	}
}
