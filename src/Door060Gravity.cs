/*
 * Floats an object to local Y height over timeToUp and then starts its animator. SetOnGravity
 * cancels any tween, stops the animator and returns the object to its start in 1 s. It then
 * restores the shadow, lets Door060Box check the box and re-enables the gravity button.
 */
using UnityEngine;

public class Door060Gravity : MonoBehaviour {

	public float timeToUp;

	public float height;

	private Vector3 position;

	public GameObject shadow;

	public Animator animator;

	public bool isUp;

	private GameManager gameManager;

	public Door060GravityButton btnController;

	public RoomController controller;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		// The local start position is captured once and is the target of every return.
		position = transform.localPosition;
	}

	public void SetOffGravity()
	{
		LeanTween.moveLocalY(gameObject, height, timeToUp).setOnComplete(()=>{
			PlayAnimation();
		});

		shadow.SetActive(false);
	}

	public void SetOnGravity()
	{
		// Cancelling stops a rise still in progress, so its PlayAnimation callback can't re-enable
		// the animator.
		LeanTween.cancel(gameObject);
		animator.enabled = false;
		LeanTween.moveLocal(gameObject, position, 1).setOnComplete(()=>{
			AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
			shadow.SetActive(true);
			gameObject.GetComponent<Door060Box>().ControlBox();
			btnController.collider.enabled = true;
		});

		if (isUp) {
			controller.tutorialAnimator.SetInteger("State", 0);
		}
	}

	private void PlayAnimation()
	{
		// Only the object named Box sets isUp, which Door060Box checks before breaking open.
		if (gameObject.name == "Box")
		{
			isUp = true;
			controller.tutorialAnimator.SetInteger("State", 1);
		}
		animator.enabled = true;
	}
}
