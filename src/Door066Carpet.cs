/*
 * A draggable carpet corner. On press, it subscribes UpdateBtnPosition to tk2dUIManager's input
 * updates and records the offset between the object and the touch. Each update moves the object to
 * follow the touch. Dragging past a threshold up or left plays a sound, swaps the carpet for
 * carpetPart and disables this component. Release or disabling removes the subscription.
 */
using UnityEngine;

public class Door066Carpet : tk2dUIBaseItemControl {
	
	public tk2dUIManager uiManager;
	
	bool isBtnActive;
	
	GameManager gameManager;
	
	public RoomController controller;

	bool isBusy =false;
	
	public GameObject carpetPart;
	public GameObject carpet;

	Vector3 offset = Vector3.zero;
	Vector3 tmpTree = Vector3.zero;
	
	void Start () {
		gameManager =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager >();
	}

	void OnEnable() 
	{
	    if (uiItem)
	    {
	        uiItem.OnDown += ButtonDown;
	        uiItem.OnRelease += ButtonRelease;
	    }
	}
	
	void OnDisable() 
	{
	    if (uiItem)
	    {
	        uiItem.OnDown -= ButtonDown;
	        uiItem.OnRelease -= ButtonRelease;
	    }

	    if (isBtnActive)
	    {
	        if (tk2dUIManager.Instance__NoCreate != null) { // don't create an instance at this point
	            tk2dUIManager.Instance.OnInputUpdate 
	                -=UpdateBtnPosition;
	        }
	        isBtnActive = false;
	    }
	}
	
	
	void UpdateBtnPosition () 
	{
		Vector3 newPos = CalculateNewPos();
		newPos = new Vector3(newPos.x,newPos.y,transform.position.z);
		
		transform.position = newPos;

		// Any local position below y 0 or right of x 0 snaps back to the origin. For example,
		// (-0.2, -0.1) resets both axes, so only up-and-left pulls survive.
		if(uiItem.transform.localPosition.y<0 || uiItem.transform.localPosition.x>0)
		{
			uiItem.transform.localPosition = new Vector3(0,0,0);
		}

		// For example, a local position of (-0.1, 0.3) reaches the y threshold and finishes the
		// drag.
		if(uiItem.transform.localPosition.y>=0.3f || uiItem.transform.localPosition.x<=-0.3f)
		{
			AudioSource.PlayClipAtPoint(gameManager.sndMagic,Vector3.zero);
			
			controller.tutorialAnimator.SetInteger("State",2);
			
			carpetPart.SetActive(true);
			carpet.SetActive(false);
			
			// Disabling runs OnDisable, which unsubscribes the press, release and input-update
			// handlers.
			this.enabled = false;
		}
		
	}
	
	
	Vector3 CalculateNewPos () {
		Vector2 touchPos = uiItem.Touch.position;
		
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);

		// The z argument is the camera-to-object distance, so the touch maps onto the object's
		// plane. z is then forced to match exactly.
		Vector3 wp = cam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - cam.transform.position.z));

		wp.z = transform.position.z;
		
		wp += offset;
		
		return wp;
	}

	
	public void  ButtonDown() {
	    // The guard prevents UpdateBtnPosition from being subscribed twice if a press arrives
	    // without a release in between.
	    if (!isBtnActive) {
	        tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
	    }
	    isBtnActive = true;
	    
	    
		// The offset must be zero before CalculateNewPos, or the previous offset would be added
		// into the new one.
		offset = Vector3.zero;

		Vector3 handleClickOffset = CalculateNewPos();
		offset = transform.position - handleClickOffset;
	}
	
	public void  ButtonRelease() {

	    if (isBtnActive) {
	        tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
	    }
	    isBtnActive = false;
	}
	
}
