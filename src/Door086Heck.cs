/*
 * Keeps the shadow matching the demon's sprite color while the demon's alpha is below 1, so both
 * fade together.
 */
using UnityEngine;

public class Door086Heck : MonoBehaviour {

	public GameObject shadow;

	void Update () {
		if(gameObject.GetComponent<tk2dSprite>().color.a < 1f) {
			shadow.GetComponent<tk2dSprite>().color = gameObject.GetComponent<tk2dSprite>().color;
		}
	}
}
