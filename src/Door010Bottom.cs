/*
 * Plays the GameManager's tick sound whenever any collision starts on this object.
 */
using UnityEngine;

public class Door010Bottom : MonoBehaviour 
{
	private GameManager gameManager;

	void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnCollisionEnter()
	{
		AudioSource.PlayClipAtPoint(this.gameManager.sndTick, Vector3.zero);
	}
}
