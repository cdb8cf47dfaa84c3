/*
 * When the ball comes within 1 unit, the child laughs and fades out with its shadow, and the ball
 * is hidden. If both are assigned, a replacement ball and item appear. After the fade the tutorial
 * switches to this child's state.
 */
using UnityEngine;


public class Door079Children : MonoBehaviour {
	
	public GameObject ball;
	public GameObject ballItem;
	public GameObject newBall;
	public GameObject shadow;
	bool isActive = false;
	public RoomController controller;
	GameManager gameManager;
	
	public int state;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	void Update(){
		// isActive latches, so this handoff runs only once.
		if (isActive == false){
			if (Vector3.Distance(transform.position, ball.transform.position) < 1){
				
				isActive = true;
				controller.tutorialAnimator.SetInteger("State", 0);
				
				AudioSource.PlayClipAtPoint(gameManager.sndLaughter, Vector3.zero);
				
				LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(
					()=>{
						gameObject.SetActive(false);
						controller.tutorialAnimator.SetInteger("State", state);
					});
				LeanTween.alpha(shadow, 0, 0.5f);
				ball.SetActive(false);
				
				if ((ballItem != null) && (newBall != null)){
					ballItem.SetActive(true);
					newBall.SetActive(true);
				}
				
			}
		}
	}
	
}
