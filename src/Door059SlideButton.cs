/*
 * After OnDownButton, time builds up while any touch stays stationary, and tracking stops when a
 * touch ends. Once the total reaches one second, it plays a sound, enables the hammer's collider,
 * sets tutorial state 5, shows the button and deactivates itself.
 */
using UnityEngine;

public class Door059SlideButton : MonoBehaviour {

	public float timer;

	public bool isBegan;

	private GameManager gameManager;
	
	public RoomController controller;

	public GameObject button;

	public GameObject hummer;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OnDownButton()
	{
		isBegan = true;
	}

	void Update()
	{
		if (isBegan) {
			foreach (Touch touch in Input.touches)
			{
				if(touch.phase == TouchPhase.Stationary)
				{
					// The timer isn't reset when a touch ends, so a 0.6 s hold followed by a 0.5 s
					// hold passes the 1 s threshold.
					timer += 1 * Time.deltaTime;
				} else if (touch.phase == TouchPhase.Ended)
				{
					isBegan = false;
				}
			}


			if(timer >= 1)
			{
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
				hummer.collider.enabled = true;
				controller.tutorialAnimator.SetInteger("State", 5);
				button.SetActive(true);
				gameObject.SetActive(false);
				this.enabled = false;
			}
		}
	}

}
