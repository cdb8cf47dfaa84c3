/*
 * Handles a one-time lever pull: it plays a click and turns its collider off so it can't be pulled
 * again. It then rotates the lever to 90 degrees, fades the light out and the dark overlay up to
 * 0.8 alpha.
 */
using UnityEngine;

public class Door092Lever : MonoBehaviour {

	public GameObject light;
	public GameObject black;
	private GameManager gameManager;

	void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickLever() 
	{
		AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
		collider.enabled = false;
		LeanTween.rotateZ(gameObject, 90.0f, 0.2f).setOnComplete(() => 
		                  {
			LeanTween.alpha(light, 0.0f, 0.2f);
			LeanTween.alpha(black, 0.8f, 0.2f);
			enabled = false;
		});
	}
}
