/*
 * Works together with Door064Paper. A click slides this matrix up to local y 6.2. When the slide
 * completes, it re-arms the paper, and matrixisUsed blocks further clicks until the paper clears
 * it.
 */
using UnityEngine;

public class Door064Matrix : MonoBehaviour {
	
	public bool matrixisUsed = false;
	
	public Door064Paper papperController;
	
	GameManager gameManager;
	
	void Start () {
		gameManager =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void EnyAreaClick()
	{
		if(!matrixisUsed)
		{
			matrixisUsed=true;
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory,Vector3.zero);
			LeanTween.moveLocalY(gameObject,6.2f,1f).setOnComplete(()=>{
				
				papperController.paperIsUsed = false;
				
			});
		}
		
	}
}
