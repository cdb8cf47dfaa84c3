using UnityEngine;

/// <summary>
/// Pushing the lever down then releasing it opens the safe and shows the key.
/// </summary>
public class Door038Lever : MonoBehaviour {

	private GameManager gameManager; // Crate the variable of gameManager
	public GameObject safeDoor;
	public GameObject key;
	public GameObject safe;
	public RoomController controller;

	private void Start () {
		// Find the game object with tag and get the script
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
	}

	public void ClickLeverDown()
	{
		// Play the sound
		AudioSource.PlayClipAtPoint (gameManager.sndBeep, Vector3.zero);
		// Change the angle and the position of game object
		this.gameObject.transform.localPosition = new Vector2(1.8f, -0.75f);
		// The down pose is only visual; the safe opens on release.
		this.gameObject.transform.eulerAngles = new Vector3(0, 0, 110);
	}

	public void ClickLeverUp()
	{
		// Play the sound
		AudioSource.PlayClipAtPoint (gameManager.sndClick, Vector3.zero);
		// Change the angle and the position of game object
		this.gameObject.transform.localPosition = new Vector2(1.75f, 0);
		this.gameObject.transform.eulerAngles = new Vector3(0, 0, -110);
		// Change the sprite of safe
		safe.GetComponent<tk2dSprite>().SetSprite("SafeOpened");
		// Activate door and key objects
		safeDoor.SetActive(true);
		// The key becomes visible only after the lever is released.
		key.SetActive(true);
		// Show hit indicator for next step
		controller.tutorialAnimator.SetInteger ("State", 5);
		// Deactivate button colliders
		this.gameObject.collider.enabled = false;
		// Deactivate script
		this.enabled = false;
	}
}
