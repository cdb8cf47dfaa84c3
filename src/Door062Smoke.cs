/*
 * Watches this object's vertical scale. The first time it differs from 1, this fades the smoke out
 * over half a second, deactivates it and stops checking.
 */
using UnityEngine;

public class Door062Smoke : MonoBehaviour {
	
	public GameObject smoke;
	
	bool isActive = false;
	
	void Update () {
		if(gameObject.transform.localScale.y!=1 && !isActive)
		{
			isActive=true;
			LeanTween.alpha(smoke,0,0.5f).setOnComplete(()=>{
				smoke.SetActive(false);
				
			});
			this.enabled = false;
		}
	}
	
}
