using UnityEngine;

/// <summary>
/// Rotates the dial 90 degrees per click, ignoring clicks while a turn is running.
/// </summary>
public class Door034Button : MonoBehaviour {

	private GameManager gameManager; // Crate the variable of gameManager
	/// <summary>
	/// True means ready; it is false during the tween.
	/// </summary>
	private bool isReady = true;

	private void Start () {
		// Find the game object with tag and get the script
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
	}

	public void RotateButton()
	{
		// Blocking clicks mid-tween keeps angles on exact 90 degree steps, which Door034Lever's
		// range checks depend on.
		if(isReady == true)
		{
			// Play the sound
			AudioSource.PlayClipAtPoint (gameManager.sndTouch2, Vector3.zero);
			// Stop any clicks while animation is not up
			isReady = false;
			// Set true if animation finnished
			LeanTween.rotateZ (this.gameObject, this.gameObject.transform.eulerAngles.z + 90.0f, 0.3f).setOnComplete (()=> 
			                                                                                                          {isReady = true;});
		}
	}
}
