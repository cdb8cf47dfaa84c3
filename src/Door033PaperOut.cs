/*
 * Swaps in the "FullCode" sprite when the x scale leaves 1, resetting the scale so it fires once
 * per change.
 */
using UnityEngine;

public class Door033PaperOut : MonoBehaviour {

	void Update () {
		if(this.gameObject .transform.localScale.x != 1.0f)
		{
			// Change the sprite of text fragment
			this.gameObject.GetComponent<tk2dSprite>().SetSprite("FullCode");
			this.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
	}
}
