/*
 * Turns the puncher lever by dragging. ButtonDown hooks UpdateBtnPosition onto the UI manager's
 * per-input update, and ButtonRelease or OnDisable unhook it. Each update takes the z of the
 * dragged point as the lever's angle, capped at 41 degrees. When the angle is brought down into 0
 * to 10 degrees, the lever resets, the ticket becomes a usable item and this component disables
 * itself.
 */
using UnityEngine;

public class Door095Lever : tk2dUIBaseItemControl {

	public tk2dUIManager uiManager;
	/// <summary>
	/// True while UpdateBtnPosition is hooked, so it is never added twice or removed when absent.
	/// </summary>
	private bool isBtnActive = false;
	private GameManager gameManager;
	/// <summary>
	/// Difference between the lever's angles and the drag point at press time, so the lever doesn't
	/// jump when the drag starts.
	/// </summary>
	private Vector3 offset = Vector3.zero;
	public RoomController controller;
	private bool isUsed;
	public GameObject ticket;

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
			// Unhooks only when a UI manager instance already exists.
			if(tk2dUIManager.Instance__NoCreate != null) 
			{
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			isBtnActive = false;
		}
	}
	
	void UpdateBtnPosition() 
	{
		Vector3 desiredPosition = CalculateNewPos();
		desiredPosition.y = transform.eulerAngles.y;
		desiredPosition.x = transform.eulerAngles.x;
		transform.eulerAngles = desiredPosition;
		
		// Angles over 41 and under 350 snap back to 41. Values of 350 and above stand for small
		// negative angles and pass through.
		if (uiItem.transform.eulerAngles.z > 41.0f && uiItem.transform.eulerAngles.z < 350.0f) 
		{
			uiItem.transform.eulerAngles = new Vector3 (0, 0, 41.0f); 
		}

		// The drag ends at 0 to 10 degrees. It releases input, sets the lever to zero and turns
		// the collider off. The ticket's state values are set, and half a second later Time runs.
		if (uiItem.transform.eulerAngles.z <= 10.0f && uiItem.transform.eulerAngles.z >= 0.0f) 
		{
			ButtonRelease ();
			controller.tutorialAnimator.SetInteger ("State", 0);
			uiItem.transform.eulerAngles = Vector3.zero;
			AudioSource.PlayClipAtPoint (gameManager.sndTouch2, Vector3.zero);
			ticket.GetComponent<PickedItem> ().enabled = true;
			collider.enabled = false;
			Invoke ("Time", 0.5f);
			ticket.GetComponent<PickedItem> ().stateOnSelect = 6;
			ticket.GetComponent<PickedItem> ().stateOnPickup = 5;
			ticket.GetComponent<PickedItem> ().stateOnDeselect = 5;
			this.enabled = false;
		}
	}

	private void Time() 
	{
		// Marks the ticket as used and clicks it.
		ticket.GetComponent<tk2dSprite> ().SetSprite ("TicketUsed");
		ticket.GetComponent<PickedItem> ().Click ();
	}

	Vector3 CalculateNewPos() 
	{
		Vector3 finger = uiItem.Touch.position;
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		// The touch position's z, x and y go into the screen point in that order, and the world
		// result is halved.
		Vector3 desiredPosition = cam.ScreenToWorldPoint(new Vector3(finger.z, finger.x, finger.y)) / 2;
		desiredPosition += offset;	
		return desiredPosition;
	}
	
	public void ButtonDown()
	{	
		AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
		if (!isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}	
		isBtnActive = true;
		offset = Vector3.zero;
		Vector3 desiredPosition = CalculateNewPos();	
		// The offset is cleared first so that CalculateNewPos returns the raw point to measure
		// against.
		offset = transform.eulerAngles - desiredPosition;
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
