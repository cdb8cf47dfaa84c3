/*
 * A ball that can be pressed and released: pressing plays a click and hides its shadow, and
 * releasing slides it back down to local Y -1.7 with its collider off, then plays a tick and
 * restores the shadow and collider.
 */
using UnityEngine;

public class Door057Ball : MonoBehaviour {

	public GameObject shadow;

	private bool isActive;

	private Vector2 startPosition;

	private GameManager gameManager;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		startPosition = gameObject.transform.position;
	}

	public void OnDown()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
		isActive = true;
		shadow.SetActive(false);
	}

	public void OnRelease()
	{
		collider.enabled = false;
		isActive = false;
		// The tween takes the world distance from the start position divided by 3, so a ball 1.5
		// units away takes 0.5 seconds to drop.
		LeanTween.moveLocalY(gameObject, -1.7f, Vector2.Distance(startPosition, gameObject.transform.position)/3).setOnComplete(() => {
			AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
			shadow.SetActive(true);
			collider.enabled = true;
		});
	}
}
