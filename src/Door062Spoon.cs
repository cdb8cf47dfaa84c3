/*
 * Hides this object as soon as the spoon's vertical scale drops below 1.
 */
using UnityEngine;

public class Door062Spoon : MonoBehaviour {
	
	public GameObject spoon;
	
	void Update () {
		if(spoon.transform.localScale.y<1)
		{
			gameObject.SetActive(false);
			this.enabled = false;
		}
	}
}
