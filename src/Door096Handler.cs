/*
 * Turns a safe handle by following the pointer while it is held. The handle's z angle is the
 * pointer's direction plus 85 degrees, capped at 82. When the handle is turned into 0 to 10
 * degrees it locks at zero, and a second later the safe door fades to its open state and the
 * shell's collider is enabled.
 */
using UnityEngine;

public class Door096Handler : MonoBehaviour {
	
	private GameManager gameManager;
	public RoomController controller;
	public GameObject safeDoor;
	private float angle;
	private Vector3 mousePosition;
	private bool isUsed;
	public GameObject openDoor;
	public GameObject shell;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OnDown() 
	{
		isUsed = true;
	}

	public void OnRelease() 
	{
		isUsed = false;
	}

	void Update() 
	{
		if (isUsed) 
		{	
			mousePosition = Input.mousePosition;
			mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
			// Vector2.Angle gives 0 to 180 with no sign. The next line subtracts it when the
			// pointer is below the handle.
			angle = Vector2.Angle(Vector2.right, mousePosition - transform.position);
			// Pointer straight right gives 85, which is capped to 82. Pointer 80 degrees below
			// right gives 5, which finishes the turn. Straight down gives -5, read back as 355,
			// which neither rule catches.
			transform.eulerAngles = new Vector3(0, 0, transform.position.y < mousePosition.y ? angle + 85 : -angle + 85);

			if (transform.eulerAngles.z > 82.0f & transform.eulerAngles.z < 350.0f) 
			{
				transform.eulerAngles = new Vector3 (0, 0, 82.0f); 
			}

			if (transform.eulerAngles.z >= 0.0f && transform.eulerAngles.z < 10.0f) 
			{
				OnRelease();
				collider.enabled = false;
				controller.tutorialAnimator.SetInteger("State", 0);
				gameObject.transform.eulerAngles = Vector3.zero;
				AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);
				// Turning the component off stops Update, and Timer is called by name one second
				// later.
				Invoke ("Timer", 1.0f);
				this.enabled = false;
			}
		}
	}
	
	private void Timer()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
		LeanTween.alpha(gameObject, 0.0f, 0.5f).setOnComplete(() => 
		{
			gameObject.SetActive(false);
			// The shell becomes clickable only after the handle has faded away.
			shell.collider.enabled = true; 
			controller.tutorialAnimator.SetInteger("State", 3);
		});
		LeanTween.alpha(safeDoor, 0.0f, 0.5f);
		LeanTween.alpha(openDoor, 1.0f, 0.5f);
	}
}
