/*
 * A draggable bucket. If it is released before being hooked, it falls back to local Y -3.4, then
 * ticks and restores its shadow and collider.
 */
using UnityEngine;


public class Door078Bucket : MonoBehaviour {
	
	public GameObject shadow;
	bool isActive = false;
	Vector2 startPosition;
	
	GameManager gameManager;
	
	public bool isUsed;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		startPosition = gameObject.transform.position;
	}
	

	public void OnDown(){
		AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
		isActive = true;
		shadow.SetActive(false);
		
	}
	
	
	public  void OnRelease(){
		
		if (isUsed == false){
			collider.enabled = false;
			isActive = false;
			// The fall time is the distance from the start position divided by 3. For example, a
			// bucket dragged 1.5 units away takes 0.5 seconds. The collider stays off until the
			// bucket lands.
			LeanTween.moveLocalY(gameObject, -3.4f, Vector2.Distance(startPosition, gameObject.transform.position) / 3).setOnComplete(
				()=>{
					AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
					shadow.SetActive(true);
					collider.enabled = true;
				});
		}
		
	}
	
}
