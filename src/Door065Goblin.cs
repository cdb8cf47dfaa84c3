/*
 * Each click plays a roar and swings the hand to 25 degrees, then back to 10. isUsed ignores
 * further clicks until both tweens have finished.
 */
using UnityEngine;

public class Door065Goblin : MonoBehaviour {
	
	bool isUsed = false;
	
	public GameObject hand;
	
	GameManager gameManager;

	void Start () {
		gameManager =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager >();
	}

	public void GoblinHand()
	{
		if(!isUsed)
		{
			AudioSource.PlayClipAtPoint(gameManager.sndRoar,Vector3.zero);
			
			isUsed = true;
			LeanTween.rotateZ(hand,25,0.5f).setOnComplete(()=>{
				LeanTween.rotateZ(hand,10,0.5f).setOnComplete(()=>{
					isUsed = false;});});
		}
	}
}
