/*
 * Shows a shake hint when room 10 is active and drops the weight once the device is shaken;
 * DropBall then disables the component so Update stops and the drop happens once.
 */
using UnityEngine;

public class Door010Controller : MonoBehaviour 
{
	public GameObject weight;
	private GameManager gameManager;
	private float elapsedTime;
	private float elapsedResetTime;
	public RoomController roomController;
	public Animator actionHint;
	private bool hint;
	private Vector3 currentAcceleration = Vector3.zero;
	private float timeToShake = 1.5f;

	void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void DropBall()
	{
		this.weight.SetActive(true);
		this.actionHint.SetInteger("ActionHint", 0);
		this.enabled = false;
	}

	void Update()
	{
		if(this.gameManager.GetActiveRoomId() == 10)
		{
			if(!this.hint)
			{
				this.actionHint.SetInteger("ActionHint", 1);
				this.hint = true;
			}

			if(this.roomController.tutorialAnimator.transform.localPosition.x < 10f)
			{
				this.actionHint.SetInteger("ActionHint", 0);
			}

			double shakeThreshold = 2d;
			Vector3 acceleration = Input.acceleration;
			float x = acceleration.x;
			float y = acceleration.y;
			float z = acceleration.z;
			float magnitude = Mathf.Sqrt(x * x + y * y + z * z);
			// Input.acceleration is in g, so a device at rest reads about 1 and reaching 2 needs a
			// real shake: x 1.5, y 1.2, z 0.5 gives about 1.98, just short.
			if(magnitude >= shakeThreshold)
			{
				this.DropBall();
			}
		}
	}
}
