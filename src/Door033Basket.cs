using UnityEngine;

/// <summary>
/// A shake strong enough tips the basket over and drops the paper fragment.
/// </summary>
public class Door033Basket : MonoBehaviour {

	private GameManager gameManager; // Crate the variable of gameManager
	public RoomController controller;
	public GameObject paper;
	
	private void Start () {
		// Find the game object with tag and get the script
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Runs once, since Update disables the script right after calling it.
	/// </summary>
	void Rotation() {
		// Play the sound
		AudioSource.PlayClipAtPoint (gameManager.sndTick, Vector3.zero);
		// Rotation the basket
		this.gameObject.transform.localRotation = new Quaternion (0.0f, 0.0f, 95.0f, 90.0f);
		this.gameObject.transform.localPosition = new Vector3(2.0f, -2.45f, 0.0f);
		DropPaper ();
		// The paper stays unclickable until it has fallen out of the basket.
		paper.collider.enabled = true;
		// Show the next level indicator
		controller.tutorialAnimator.SetInteger("State", 2);
		
	}

	void DropPaper()
	{
		// Change the rotation of fragment
		LeanTween.rotateLocal(paper, new Vector3(0.0f, 0.0f, -280.0f), 0.4f);
		// Change the position of fragment
		LeanTween.moveLocalY(paper, 1.0f, 0.4f);
	}

	void Update () {
		// Shakes in other rooms are ignored because this object may stay alive while another room
		// is active.
		if(gameManager.GetActiveRoomId() == 33)
		{
			// Crate variable of type double, and set it 2
			double mShakeSensitivity = 2;
			// Get the shaking of the device
			Vector3 curAcceleration = Input.acceleration;
			// Stor the value in variables
			float accX = curAcceleration.x;
			float accY = curAcceleration.y;
			float accZ = curAcceleration.z;
			// Get the sensitivity of shaking value with Pithagor
			float sqrtAcc = Mathf.Sqrt(accX*accX+accY*accY+accZ*accZ);
			// Magnitude of acceleration in g; at rest it is about 1, so 2 needs a real shake, e.g.
			// (1.2, 1.2, 1.0) gives about 1.97 and does not fire.
			if (sqrtAcc >= mShakeSensitivity )
			{
				Rotation();
				// Disabling stops Update, so the basket tips only once.
				this.enabled = false;
			}
		}
	}
}
