/*
 * Fades this key's sprite to transparent over half a second when it is released.
 */
using UnityEngine;

public class Door085Key : MonoBehaviour {

	public void OnUp () {
		LeanTween.alpha(gameObject, 0, 0.5f);
	}

}
