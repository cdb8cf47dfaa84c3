/*
 * Lets the player drag a chain straight down. Once it is pulled past a depth threshold, it plays a
 * sound, slides to a fixed local Y, then reveals the hook and enables the hook item's collider.
 * ButtonDown subscribes UpdateBtnPosition to the tk2d input update and records the grab offset.
 * ButtonRelease unsubscribes it, and so does OnDisable, so the handler does not outlive the drag.
 */
using UnityEngine;

public class Door057Chain : tk2dUIBaseItemControl {

	public tk2dUIManager uiManager;

	private bool isBtnActive = false;

	private GameManager gameManager;

	public RoomController controller;

	public GameObject hoockItem;

	public GameObject hoock;

	private bool isActive;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable(){
		
		if(uiItem){
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}
	
	void OnDisable(){
		if(uiItem){
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		
		if(isBtnActive){
			// The handler is removed only when Instance__NoCreate reports a manager.
			if (tk2dUIManager.Instance__NoCreate!=null) 
			{
				tk2dUIManager.Instance.OnInputUpdate-=UpdateBtnPosition;
			}
			isBtnActive=false;
		}
	}

	private Vector3 offset = Vector3.zero;

	void UpdateBtnPosition(){
		// Only the Y of the touch point is used, and X and Z stay at the current transform, so the
		// chain moves only vertically.
		Vector3 tPos = CalculateNewPos();
		tPos.x = transform.position.x;
		tPos.z = transform.position.z;
		transform.position = tPos;

		// The local Y is capped at -0.9, so the chain can't rise above its rest height; a local Y
		// of -0.8 becomes (0, -0.9, 0).
		if (uiItem.transform.localPosition.y > -0.9f) {
			uiItem.transform.localPosition = new Vector3(0, -0.9f, 0);
		}

		// At local Y -1.1 or lower the pull completes, and isActive keeps this block from running
		// twice.
		if (uiItem.transform.localPosition.y <= -1.1f && !isActive) {
			isActive = true;
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
			LeanTween.moveLocalY(gameObject, -1.65f, 0.5f).setOnComplete(()=>{
				hoockItem.collider.enabled = true;
				hoock.SetActive(true);
			});

			// Input is cut off at once, so the chain can't be dragged while the slide tween runs.
			gameObject.collider.enabled = false;
			this.enabled = false;
		}



	}

	/// <summary>
	/// The touch's screen point is converted through the UI camera at the item's depth, and the
	/// grab offset is added.
	/// </summary>
	private Vector3 CalculateNewPos(){
		Vector2 pos = uiItem.Touch.position;

		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		Vector3 newPos = cam.ScreenToWorldPoint(new Vector3(pos.x, pos.y, transform.position.z-cam.transform.position.z));
		newPos.z = transform.position.z;

		newPos += offset;
		return newPos;
	}
	
	public void ButtonDown(){
		if(!isBtnActive){
			tk2dUIManager.Instance.OnInputUpdate+=UpdateBtnPosition;
		}
		isBtnActive = true;
		// The offset is zeroed first so CalculateNewPos returns the raw touch point, and the
		// stored difference keeps the chain from jumping under the finger.
		offset = Vector3.zero;
		Vector3 curPos = CalculateNewPos();
		offset =  transform.position - curPos;
	}

	public void ButtonRelease(){
		if(isBtnActive){
			tk2dUIManager.Instance.OnInputUpdate-=UpdateBtnPosition;
		}
		isBtnActive = false;


	}

}
