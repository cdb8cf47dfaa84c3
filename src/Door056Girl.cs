/*
 * Plays the laugh sound on tap and ignores further taps for two seconds. isPlay stays set until
 * the invoked Timer clears it.
 */
using UnityEngine;


public class Door056Girl : MonoBehaviour 
{
	private bool isPlay;
	private GameManager gameManager;
	
	// Use this for initialization
	void Start () 
	{	
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void LaughGirl()
	{
		if (isPlay == false)
		{
			isPlay = true;
			AudioSource.PlayClipAtPoint(gameManager.sndChildeLaugh, Vector3.zero);
			Invoke("Timer", 2);
		}
	}
	
	void Timer()
	{
		isPlay = false;
	}
}
