/*
 * Watches this object's scale and swaps in the "HalfCode" sprite once it changes.
 */
using UnityEngine;

public class Door033Paper : MonoBehaviour {

	void Update () {
		if(this.gameObject .transform.localScale.x != 1.0f)
		{
			// Change the sprite of text fragment
			this.gameObject.GetComponent<tk2dSprite>().SetSprite("HalfCode");
			// Resetting to 1 stops the swap repeating.
			this.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			this.gameObject.transform.localRotation = Quaternion.identity;
		}
	}
}
