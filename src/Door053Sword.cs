/*
 * Lets the player pull the sword upward by dragging. It uses the same pattern as the other drag
 * controls: subscribe on press, unsubscribe on release or disable, via the tk2d UI manager's input
 * update. Movement follows the finger on y only and is clamped from below at local y 0.8. Once
 * local y reaches 1.85, the attached PickedItem is enabled and clicked, and dragging stops.
 */
using UnityEngine;

public class Door053Sword : tk2dUIBaseItemControl
{	
	
	public tk2dUIManager uiManager;
	
	private bool isBtnActive = false;
	
	private GameManager gameManager;
	public RoomController controller;
	
	private Vector3 offset = Vector3.zero;
	
	// Use this for initialization
	void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	private void OnEnable()
	{
		if (uiItem) 
		{
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}
	
	// useful for cleaning up if the object gets destroyed
	private void OnDisable()
    {
		if (uiItem) 
		{
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		if (isBtnActive)
		{
			if (tk2dUIManager.Instance__NoCreate != null)
			{
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			isBtnActive = false;
		}
	}
	
	private void UpdateBtnPosition()
	{
		Vector3 curpos = CalculateNewPos();
		curpos.x = transform.position.x;
		curpos.z = transform.position.z;
		transform.position = curpos;
		
		// Below the stop, local position is reset to (0, 0.8, 1), which fixes x and z along with
		// y.
		if (uiItem.transform.localPosition.y < 0.8f)
			uiItem.transform.localPosition = new Vector3(0, 0.8f, 1);
		if (uiItem.transform.localPosition.y >= 1.85f)
		{
			// PickedItem is enabled right before Click is called on it.
			uiItem.GetComponent<PickedItem>().enabled = true;
			uiItem.GetComponent<PickedItem>().Click();
			// Disabling runs OnDisable, which unsubscribes UpdateBtnPosition, so later input
			// cannot click the item again.
			enabled = false;
		}
		
	}
	
	private Vector3 CalculateNewPos()
	{
		Vector2 point = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl( gameObject );
        // Projects the touch onto the sword's own z plane by passing its distance from the camera
        // as depth.
        Vector3 touchPos = cam.ScreenToWorldPoint( new Vector3( point.x, point.y, transform.position.z - cam.transform.position.z ) );
		touchPos.z = transform.position.z;
		touchPos = touchPos + offset;
		return touchPos;
	}
	public void ButtonDown()
	{
		if (!isBtnActive)
		{
			 tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		isBtnActive = true;

		// With the offset zeroed, CalculateNewPos returns the raw touch point, and the difference
		// becomes the grab offset kept for the whole drag.
		offset = Vector3.zero;
		Vector3 curpos = CalculateNewPos();
		offset = transform.position - curpos;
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
