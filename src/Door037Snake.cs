using UnityEngine;

/// <summary>
/// Plays a hiss on click, then fades the snake out and hides it.
/// </summary>
public class Door037Snake : MonoBehaviour {

	private GameManager gameManager; // Crate the variable of gameManager

	private void Start () {
		// Find the game object with tag and get the script
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Each click schedules another HideSnake, so quick repeat clicks start overlapping fades.
	/// </summary>
	public void ClickOnSnake()
	{
		// Play the sound
		AudioSource.PlayClipAtPoint (gameManager.sndSnake, Vector3.zero);
		// Delay before hide snake
		this.Invoke("HideSnake", 0.7f);
	}

	/// <summary>
	/// Invoke finds this by name, so renaming it breaks the delay.
	/// </summary>
	void HideSnake()
	{
		// Fae out the sprite
		LeanTween.alpha(this.gameObject, 0.0f, 0.3f).setOnComplete (() =>
		                                                            {this.gameObject.SetActive(false);
			// Deactivate the script
			this.enabled = false;});
	}
}
