/*
 * Lets the player wipe one graffiti off with the Rag item. A press with the Rag on a closed door
 * starts the wipe. Then each frame the sprite's alpha follows timer, which drops while fingers
 * move. At 0.3 or below the graffiti fades out, is deactivated and Door094Cop.CheckGraffity is
 * called.
 */
using UnityEngine;
using System;

public class Door094ClearGraffity : MonoBehaviour {

	public float timer;
	public bool isBegan;
	private GameManager gameManager;
	public RoomController controller;
	public Door094Cop copController;

	void Start () 
	{
		// Start sets timer back to 1, so any value assigned to this public field beforehand is
		// overwritten.
		timer = 1.0f;
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OnDownButton() 
	{
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed) 
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.gameObject.name.Equals("Rag")) 
			{
				isBegan = true;
			}
		}
	}

	void Update() 
	{
		if (isBegan) 
		{
			gameObject.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,timer);
			foreach(Touch touch in Input.touches)
			{
				if(touch.phase == TouchPhase.Moved) 
				{
					// Each moving finger subtracts deltaTime. With one finger, 1.0 falls to 0.3
					// after 0.7 s of rubbing; two fingers take half as long.
					timer -= 1.0f*Time.deltaTime;
				} else if (touch.phase == TouchPhase.Ended)
				{
					// Lifting a finger stops the wipe and keeps the timer, so a new press with the
					// Rag is needed to go on.
					isBegan = false;
				}
			}

			if (timer <= 0.3f) 
			{
				isBegan = false;
				collider.enabled = false;
				controller.tutorialAnimator.SetInteger("State", 0);
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
				LeanTween.alpha(gameObject, 0.0f, 0.3f).setOnComplete(()=>
				{
					gameObject.SetActive(false);
					copController.CheckGraffity();
				});
				this.enabled = false;
			}
		}
	}

}
