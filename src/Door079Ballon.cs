/*
 * A balloon that appears when any inventory item is used on it, inflates while held and becomes
 * draggable when full. InflatingBall consumes the active item and shows the renderer. OnDown
 * starts growth and OnRelease resets the size and position. Update grows the scale by 0.01 per
 * frame and checks whether the balloon is full.
 */
using UnityEngine;


public class Door079Ballon : MonoBehaviour {
	
	public RoomController controller;
	GameManager gameManager;
	
	bool isInflating;
	bool isSound;
	
	float scaleBallX = 0.1f;
	float scaleBallY = 0.1f;
	
	Vector3 posBall;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		posBall = transform.localPosition;
	}
	
	public void InflatingBall (){
		
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed){
			
			PickedItem itemToCheck = gameManager.GetInventoryController().GetActiveItem();
			if (itemToCheck != null) {
				// The item is not checked by name, so any active item is consumed.
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
				renderer.enabled = true;
			}
		}
	}
	
	
	public void OnDown(){
		if ((gameObject.renderer.enabled) && (isSound == false)){
			isSound = true;
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
			// The pump sound plays at most once per second, because isSound blocks it until Sound
			// clears the flag.
			Invoke("Sound", 1);
		}
		if (gameObject.renderer.enabled){
			isInflating = true;
		}
	}
	
	void Sound(){
		isSound = false;
	}
	
	
	public  void OnRelease(){
		
		
		if ((gameObject.renderer.enabled) && (gameObject != null)){
			controller.tutorialAnimator.SetInteger("State", 3);
			isInflating = false;
			gameObject.GetComponent<tk2dUIDragItem>().enabled = false;
			transform.localPosition = posBall;
			GetComponent<tk2dSprite>().scale = new Vector2(0.1f, 0.1f);
			scaleBallX = 0.1f;
			scaleBallY = 0.1f;
		}
		
	}
	
	void Update () {
		
		// Starting from 0.1, about 90 held frames bring the scale to 1. The name then picks the
		// tutorial state: Blue gives 4, Green gives 5 and any other name gives 6.
		if (GetComponent<tk2dSprite>().scale.x >= 1){
			isInflating = false;
			if (name.Equals("Blue")){
				controller.tutorialAnimator.SetInteger("State", 4);
			}
			else if (name.Equals("Green")){
				controller.tutorialAnimator.SetInteger("State", 5);
			}
			else {
				controller.tutorialAnimator.SetInteger("State", 6);
			}
			gameObject.GetComponent<tk2dUIDragItem>().enabled = true;
			gameObject.GetComponent<tk2dUIDragItem>().ButtonDown();
		}
		
		if (isInflating){
			scaleBallX += 0.01f;
			scaleBallY += 0.01f;
			GetComponent<tk2dSprite>().scale = new Vector2(scaleBallX, scaleBallY);
		}
		
	}
	
}
