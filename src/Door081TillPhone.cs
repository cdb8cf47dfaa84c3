/*
 * Reveals an object when the phone is tilted. While room 81 is active, every frame with
 * acceleration.x at 0.5 or more adds to a timer. Once the tilt has lasted more than 1.5 seconds,
 * the object slides to local x 0 once, its collider is enabled and the component disables itself.
 */
using UnityEngine;

public class Door081TillPhone : MonoBehaviour {

	private GameManager gameManager;
	private float elapsedTime = 0.0f;
	private float elapsedResetTime = 0.0f;
	public RoomController roomController;
	private bool isUsed;

	private Vector3 currentAcceleration = Vector3.zero;   
	private float timeToShake = 1.5f;

	void Start () {
		currentAcceleration = Input.acceleration;

		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void Update () {
		if(gameManager.GetActiveRoomId() == 81) {   
			// The tilt only has to hold overall. Any tilted frame clears the reset timer, so short
			// drops below 0.5 do not lose the time already built up.
			if (Input.acceleration.x >= 0.5f) {
				elapsedResetTime = 0;
				elapsedTime += Time.deltaTime;
				if (elapsedTime > timeToShake && !isUsed) {
					isUsed = true;

					roomController.tutorialAnimator.SetInteger("State", 0);

					AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);

					LeanTween.moveLocalX(gameObject, 0, 1).setOnComplete(() => {
						roomController.tutorialAnimator.SetInteger("State", 2);
						gameObject.collider.enabled = true;
						this.enabled = false;
					});
				}
			}
			else {
				// The tilt time is cleared only after more than 0.5 seconds spent below the
				// threshold. For example, a 0.3 second wobble keeps the 1.2 seconds already
				// gathered.
				elapsedResetTime += Time.deltaTime;
				if(elapsedResetTime > 0.5f) {
					elapsedTime = 0.0f;
					elapsedResetTime = 0;
				}
			}
		}
	}
}
