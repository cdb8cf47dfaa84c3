using UnityEngine;

public class Door031Owl : MonoBehaviour {

	private GameManager gameManager;
	private bool isPlaying;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	//The function to call the owl sound
	public void OwlSound() {
		//Check if it`s not playing already
		if (!isPlaying) {
			//Set the flag
			isPlaying = true;
			//Play the sound
			AudioSource.PlayClipAtPoint(gameManager.sndOwl, Vector3.zero);
			//Invoke the function to pause the sound playing
			Invoke("PauseSound", 1f);
		}
	}

	private void PauseSound() {
		//Remove the is playing flag
		isPlaying = false;
	}
}
