/*
 * A draggable rock that falls back to dropPositoin when released. Once the hook holds the bucket
 * and the rock reaches the bucket, the rock is swapped for a stone and the pulley advances one
 * stage.
 */
using UnityEngine;


public class Door078Rocks : MonoBehaviour {
	
	Vector2 startPosition;
	GameManager gameManager;
	
	public float dropPositoin;
	
	public GameObject bucket;
	public GameObject stone;
	
	public Door078Mechanism mechanismController;
	public Door078Hook hookController;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		startPosition = gameObject.transform.position;
	}
	

	public void OnDown(){
		AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
		
	}
	
	
	public  void OnRelease(){
		
		collider.enabled = false;
		// As with the bucket, the fall time is the distance from the start divided by 3, and the
		// collider returns only when the rock lands.
		LeanTween.moveLocalY(gameObject, dropPositoin, Vector2.Distance(startPosition, gameObject.transform.position) / 3).setOnComplete(
			()=>{
				AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
				collider.enabled = true;
			});
	}
	
	void Update(){
		
		// Checked every frame. hookController.isUsed must already be true, so a rock dropped near
		// the bucket before it is hooked does nothing.
		if ((hookController.isUsed) && (Vector2.Distance(transform.position, bucket.transform.position) < 1)){
			
			LeanTween.cancel(gameObject);
			AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
			
			stone.SetActive(true);
			gameObject.SetActive(false);
			
			
			mechanismController.MoveBucked();
			
			this.enabled = false;
		}
		
	}
	
}
