/*
 * Places a hook when the active inventory item is named HoockItem and the door is closed: the item
 * is consumed, the hook is shown and the ball item becomes clickable. From then on, each frame
 * checks the ball item. When the hook is visible and the ball item is within 0.7 units, it swaps
 * the ball item for the ball, enables the chain wrapper's collider and stops updating.
 */
using UnityEngine;

public class Door057Hoock : MonoBehaviour {

	private GameManager gameManager;

	public RoomController controller;

	public GameObject ball;

	public GameObject ballItem;

	public GameObject chainWrapper;

	private bool isActive;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void MakeHoock()
	{
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed){
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			
			if(item != null && item.gameObject.name.Equals("HoockItem")){
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
				gameObject.collider.enabled = false;
				gameObject.renderer.enabled = true;
				ballItem.collider.enabled = true;
			}
		} 
	}

	void Update()
	{
		if (!isActive && Vector3.Distance(gameObject.transform.position, ballItem.transform.position) <= 0.7f && gameObject.renderer.enabled) {
			isActive = true;
			if (gameObject.renderer.enabled) {
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
				ballItem.SetActive(false);
				ball.SetActive(true);
				chainWrapper.collider.enabled = true;
			}
			this.enabled = false;
		}
	}
}
