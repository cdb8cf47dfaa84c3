/*
 * Slides the paper sideways with a drag. ButtonDown hooks UpdateBtnPosition onto the UI manager's
 * per-input update and stores a grab offset; ButtonRelease or OnDisable unhook it. Each update
 * moves only x. Local x is held at 1.8 or more, and reaching 2.2 slides the paper out to 3.0 and
 * disables this component.
 */
using UnityEngine;

public class Door095SlidePaper : tk2dUIBaseItemControl {
	public tk2dUIManager uiManager;
	/// <summary>
	/// True while UpdateBtnPosition is hooked, so it is never added twice or removed when absent.
	/// </summary>
	private bool isBtnActive = false;
	private GameManager gameManager;
	private Vector3 offset = Vector3.zero;
	public RoomController controller;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	void OnEnable() 
	{	 
		if(uiItem) 
		{
			uiItem.OnDown += this.ButtonDown;
			uiItem.OnRelease += this.ButtonRelease;
		} 
	}	
	
	void OnDisable() 
	{
		if(uiItem) {
			uiItem.OnDown -= this.ButtonDown;
			uiItem.OnRelease -= this.ButtonRelease;
		}
		if (isBtnActive) 
		{
			if(tk2dUIManager.Instance__NoCreate != null) {
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			isBtnActive = false;
		}
	}
	
	void UpdateBtnPosition() 
	{
		Vector3 desiredPosition = CalculateNewPos();
		// Y and z are kept from the current position, so the drag moves the paper only along x.
		desiredPosition.y = transform.position.y;
		desiredPosition.z = transform.position.z;
		transform.position = desiredPosition;
		
		// Dragging left past 1.8 snaps the paper to a fixed local point at x 1.8.
		if (uiItem.transform.localPosition.x < 1.8f) 
		{
			uiItem.transform.localPosition = new Vector3 (1.8f, -2.0f ,-1f); 
		}

		// At 2.2 or more the slide completes. The component is disabled at once, so the tween runs
		// without further drag updates.
		if (uiItem.transform.localPosition.x >= 2.2f) 
		{
			controller.tutorialAnimator.SetInteger("State", 0);
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);

			LeanTween.moveLocalX(gameObject, 3.0f, 0.5f).setOnComplete(() => 
			                                                                      {
				controller.tutorialAnimator.SetInteger("State", 2);
			});

			this.enabled = false;
		}
	}
	
	Vector3 CalculateNewPos() 
	{
		Vector2 finger = uiItem.Touch.position;
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		// The depth is the object's z minus the camera's, so the touch maps onto the paper's own
		// plane.
		Vector3 desiredPosition = cam.ScreenToWorldPoint(new Vector3(finger.x, finger.y, transform.position.z - cam.transform.position.z));
		desiredPosition.z = transform.position.z;
		desiredPosition += offset;	
		return desiredPosition;
	}
	
	public void ButtonDown()
	{	
		if (!isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}	
		isBtnActive = true;
		offset = Vector3.zero;
		Vector3 desiredPosition = CalculateNewPos();	
		// The offset keeps the point grabbed under the finger. It is cleared first so
		// CalculateNewPos returns the raw point.
		offset = transform.position - desiredPosition;
	}
	
	public void ButtonRelease()
	{
		if (isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		isBtnActive = false;
	}
}
