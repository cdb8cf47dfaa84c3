using UnityEngine;

/// <summary>
/// Slides both door halves closed, then enables their drag scripts.
/// </summary>
public class Door036Button : MonoBehaviour {

	public GameObject[] doors;
	private GameManager gameManager; // Crate the variable of gameManager
	public RoomController controller;
	
	private void Start () {
		// Find the game object with tag and get the script
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
	}
	
	public void Click()
	{
		// Activate hand indicator for next steps
		controller.tutorialAnimator.SetInteger ("State", 2);
		// Play the click sound
		AudioSource.PlayClipAtPoint (gameManager.sndBeep2, Vector3.zero);
		// Close the doors
		LeanTween.moveLocalX (doors[0], -0.7f, 0.2f);
		// Only the second tween's callback enables dragging, so both halves are in place first.
		LeanTween.moveLocalX (doors[1], 0.65f, 0.2f).setOnComplete (() => 
		                                                            { AudioSource.PlayClipAtPoint (gameManager.sndTouch, Vector3.zero); 
			// Activate the scripts for left and right doors
			doors[0].GetComponent<Door036LeftDoor>().enabled = true;
			doors[1].GetComponent<Door036RightDoor>().enabled = true;
			// Deactivate collider button
			this.gameObject.collider.enabled = false;
		});
	}
}
