/*
 * The paper can only be clicked once the keyboard's world x is below -4. A click slides the matrix
 * down to local y -0.1 and re-arms the matrix when done. paperIsUsed blocks repeat clicks until
 * Door064Matrix clears it.
 */
using UnityEngine;

public class Door064Paper : MonoBehaviour {
	
	public bool paperIsUsed = false;

	public Door064Matrix matrixController;
	
	public GameObject keyboard;
	
	GameManager gameManager;
	
	void Start () {
		gameManager =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickPaper()
	{
		if(!paperIsUsed)
		{
			if(keyboard.transform.position.x<-4)
			{
				paperIsUsed=true;
				
				AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory,Vector3.zero);
				
				LeanTween.moveLocalY(matrixController.gameObject,-0.1f,1f).setOnComplete(()=>{
					
					matrixController.matrixisUsed = false;
					
				});
				
			}
		}
	}
}
