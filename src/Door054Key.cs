/*
 * TakeKey runs once, guarded by isActive. It hides the hand, enables this key's collider and plays
 * a sound. It then fades the genie out and deactivates it, and clicks the key's PickedItem.
 */
using UnityEngine;

public class Door054Key : MonoBehaviour 
{
	private GameManager gameManager;
	public RoomController controller;
	public GameObject gin;
	public GameObject hand;
	private bool isActive;
	
	// Use this for initialization
	void Start () 
	{	
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void TakeKey()
	{
		if (isActive == false)
		{
			isActive = true;
			hand.SetActive(false);
			gameObject.collider.enabled = true;
			AudioSource.PlayClipAtPoint(gameManager.sndHey, Vector3.zero);
			LeanTween.alpha(gin, 0, 1).setOnComplete(()=>{
															gin.SetActive(false);
															});
			gameObject.GetComponent<PickedItem>().Click();
		}
	}
}
