/*
 * Drops this pin into its slot and then checks whether the ball has stopped under it. UpPin locks
 * all three pins, tweens this one to local y -0.2 and, when the tween ends, enables the ball's
 * collider and runs CheckBall. CheckBall then tells the shared Door080Controller whether the ball
 * was hit or missed.
 */
using UnityEngine;

public class Door080Pin : MonoBehaviour {

	public float posX;

	public GameObject ball;
	public Door080Controller checkController;
	public GameObject pin1;
	public GameObject pin2;
	public GameObject pin3;
	public RoomController controller;
	private GameManager gameManager;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void UpPin () {
		// All three pin colliders are turned off before the tween starts, so no other pin can be
		// pressed while this one moves; nothing in this class turns them back on.
		pin1.collider.enabled = false;
		pin2.collider.enabled = false;
		pin3.collider.enabled = false;

		// The current x is kept so the tween moves the pin only vertically.
		posX = gameObject.transform.localPosition.x;
		LeanTween.moveLocal(gameObject, new Vector2(posX, -0.2f), 0.5f).setOnComplete(()=> {
			ball.collider.enabled = true;
			CheckBall();
		});
	}

	private void CheckBall () {
		// The ball counts as hit when it is within 0.1 of the pin's x, inclusive: with the pin at
		// 0.5, a ball at 0.55 or 0.6 passes and a ball at 0.65 fails.
		if(ball.transform.localPosition.x <= gameObject.transform.localPosition.x + 0.1f && ball.transform.localPosition.x >= gameObject.transform.localPosition.x - 0.1f) {
			AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
			checkController.switches++;
			checkController.Checks();
		}
		else {
			AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
			// A miss writes 4 into switches instead of adding one, and then calls Checks the same
			// way a hit does.
			checkController.switches = 4;
			checkController.Checks();
		}
	}
}
