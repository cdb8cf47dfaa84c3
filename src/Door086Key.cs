/*
 * Start runs when this object is first active, so the key drops to local y -2.5 as soon as it
 * appears. When the drop ends, it plays a tick, becomes clickable through its collider and shows
 * tutorial state 7.
 */
using UnityEngine;

public class Door086Key : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		LeanTween.moveLocalY(gameObject, -2.5f, 0.5f).setOnComplete(()=>{
			AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
			collider.enabled = true;
			controller.tutorialAnimator.SetInteger("State", 7);
		});
	}
}
