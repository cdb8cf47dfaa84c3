/*
 * Each frame, checks whether the bucket is within 1 unit. If it is, the hook cancels the bucket's
 * fall, marks both the bucket and itself as used, disables dragging and snaps the bucket to local
 * position (0, -1.7, -2).
 */
using UnityEngine;


public class Door078Hook : MonoBehaviour {
	
	public GameObject bucket;
	
	public bool isUsed = false;
	
	GameManager gameManager;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	void Update(){
		
		if (Vector3.Distance(transform.position, bucket.transform.position) < 1){
			
			LeanTween.cancel(bucket);
			
			AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);
			bucket.GetComponent<Door078Bucket>().isUsed = true;
			
			bucket.GetComponent<Door078Bucket>().enabled = false;
			bucket.GetComponent<tk2dUIDragItem>().enabled = false;
			bucket.collider.enabled = false;
			bucket.transform.localPosition = new Vector3(0, -1.7f, -2);
			isUsed = true;
		}
		
	}
	
}
