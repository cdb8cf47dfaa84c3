/*
 * Runs the stirring step. OnDownButton arms the mix when the Spoon is the active item and the door
 * is closed. Update then adds frame time while any touch is moving. After one second of
 * accumulated movement it consumes the active item and fades in the smoke, then the key. Finally
 * it enables the key's collider and disables this component.
 */
using UnityEngine;

public class Door062Mix : MonoBehaviour {
	
	public float timer = 0;
	public bool isBegan = false;
	
	GameManager gameManager;

	public RoomController controller;
	
	public GameObject smoke;
	public GameObject key;
	
	
	void Start () {
		gameManager =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager >();
	}

	public void OnDownButton()
	{
		if(gameManager.GetDoorState()== (int) DoorState.IsClosed)
		{
			
			PickedItem t_Item=gameManager.GetInventoryController().GetActiveItem();
			
			if(t_Item!=null) // ЛОЖКА
			{
				if(t_Item.gameObject.name.Equals("Spoon")) 
				{
					AudioSource.PlayClipAtPoint(gameManager.sndTouch2,Vector3.zero);
					isBegan=true;
				}
			}
			
		}
	}

	
	void Update () {
		if(isBegan)
		{
			
			// Each moving touch adds deltaTime, so two moving fingers count double. An Ended touch
			// disarms stirring, but timer is kept. For example, 0.6 s of stirring, a release, a
			// new spoon press and 0.4 s more reaches 1.
			foreach(Touch touch in Input.touches)
			{
				if(touch.phase==TouchPhase.Moved)
				{
					timer+=1*Time.deltaTime;
				}else if(touch.phase==TouchPhase.Ended)
				{
					isBegan=false;

				}
			}
			
			if(timer>=1)
			{
				controller.tutorialAnimator.SetInteger("State",0);

				AudioSource.PlayClipAtPoint(gameManager.sndSnake,Vector3.zero);
				
				// This removes whichever inventory cell is active at this moment, which is
				// expected to still hold the spoon.
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				
				
				smoke.SetActive(true);
				
				LeanTween.alpha(smoke,1,0.5f).setOnComplete(()=>{
					LeanTween.alpha(key,1,1).setOnComplete(()=>{
						controller.tutorialAnimator.SetInteger("State",8);
						
						key.collider.enabled=true;
						
						isBegan=false;
					});
				});
				
				// Disabled at once so Update cannot run this block again while the tweens play.
				// The tween callbacks do not rely on this component's Update.
				this.enabled = false;
			}
		}
	}
	
	
}
