/*
 * Lets the player slide the box sideways by dragging. The tk2d input-update subscription is
 * managed in ButtonDown, ButtonRelease and OnDisable. Movement follows the finger on x only and is
 * clamped at local x -0.6. Once local x reaches -0.5, the box tweens to 0.85 over one second, then
 * the light switch's collider is enabled and a click sound plays.
 */
using UnityEngine;

public class Door055SlideBox : tk2dUIBaseItemControl
{	
	
	public tk2dUIManager uiManager;
	
	/// <summary>
	/// Records whether UpdateBtnPosition is subscribed, so it is added and removed at most once per
	/// press.
	/// </summary>
	private bool isBtnActive = false;
	
	private GameManager gameManager;
	public RoomController controller;
	public GameObject switchLight;
	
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
		curpos.y = transform.position.y;
		curpos.z = transform.position.z;
		transform.position = curpos;
		
		// Snapping back also resets local y to -1.8 and z to -1, holding the box on a fixed line.
		if (uiItem.transform.localPosition.x < -0.6f)
			uiItem.transform.localPosition = new Vector3(-0.6f, -1.8f, -1);
		// The trigger is only 0.1 right of the stop, so a short drag from the left stop is enough
		// to complete it.
		if (uiItem.transform.localPosition.x >= -0.5f)
		{
			controller.tutorialAnimator.SetInteger("State",0);
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);	
			LeanTween.moveLocalX(gameObject, 0.85f, 1).setOnComplete(()=>{
																			
																			switchLight.collider.enabled = true;
																			AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
																			controller.tutorialAnimator.SetInteger("State",2);
																			});
			// Disabling runs OnDisable, which unsubscribes from input updates, so the finger no
			// longer moves the box while the tween plays.
			enabled = false;
			
		}
		
	}
	
	private Vector3 CalculateNewPos()
	{
		Vector2 point = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl( gameObject );
        // Projects the touch onto the box's own z plane by using its distance from the camera as
        // depth.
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

		offset = Vector3.zero;
		Vector3 curpos = CalculateNewPos();
		// Offset keeps the point where the box was grabbed under the finger. For example, a box at
		// x 0 touched at x -0.2 gets offset 0.2.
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
