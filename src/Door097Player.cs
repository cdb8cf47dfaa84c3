/*
 * Reveals the player and its battery by fading both in, then turns off its collider and this
 * script so the reveal runs only once.
 */
using UnityEngine;

public class Door097Player : MonoBehaviour {	

	private GameManager gameManager;
	public RoomController controller;
	public GameObject batteryItem;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	
	public void OpenPlayer()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);

		LeanTween.alpha(gameObject, 1, 0.3f);
		batteryItem.SetActive(true);
		LeanTween.alpha(batteryItem, 1, 0.5f);
		collider.enabled = false;
		this.enabled = false;
	}
}
