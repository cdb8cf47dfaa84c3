/*
 * Lets the player drag the fox vertically with a tk2d UI touch. ButtonDown subscribes
 * UpdateBtnPosition to the UI manager's per-input update, and ButtonRelease or OnDisable
 * unsubscribes it. Each update moves the fox with the finger on y only and clamps its local y at
 * -2.3 from below. Once it reaches local y -2, the fox tweens to -1.2 and, half a second later,
 * fades out. At the end of the fade the heart turns "HalfHeart" and the nut's collider is enabled.
 */
using UnityEngine;

public class Door053Fox : tk2dUIBaseItemControl
{	
	
	public tk2dUIManager uiManager;
	
	/// <summary>
	/// Records whether UpdateBtnPosition is currently subscribed, so it is added and removed at
	/// most once per press.
	/// </summary>
	private bool isBtnActive = false;
	
	private GameManager gameManager;
	public RoomController controller;
	private bool isBusy;
	public GameObject heart;
	public GameObject nut;
	
	private Vector3 offset = Vector3.zero;
	private Vector3 tmpTree = Vector3.zero;
	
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
		
		// Below the stop, local position is reset to (1.6, -2.3, 0), which sets x and z together
		// with the clamped y.
		if (uiItem.transform.localPosition.y < -2.3f)
			uiItem.transform.localPosition = new Vector3(1.6f, -2.3f, 0);
		if (uiItem.transform.localPosition.y >= -2f)
		{
			AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
			controller.tutorialAnimator.SetInteger("State",0);
			LeanTween.moveLocalY(gameObject, -1.2f, 0.5f).setOnComplete(()=>{
																			Invoke("FoxLeave",0.5f);
																			});
			// Disabling the component runs OnDisable, which unsubscribes from input updates, so
			// the drag ends even if the finger stays down.
			enabled = false;
		}
		
	}
	
	void FoxLeave()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
		LeanTween.alpha(gameObject, 0, 1).setOnComplete(()=>{
																		controller.tutorialAnimator.SetInteger("State",2);
																		heart.GetComponent<tk2dSprite>().SetSprite("HalfHeart");
																		nut.collider.enabled = true;
																		});
	}
	
	private Vector3 CalculateNewPos()
	{
		Vector2 point = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl( gameObject );
        // The depth passed in is the object's z distance from the camera, so the touch is
        // projected onto the object's own plane.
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

		// Offset is cleared before sampling so the new offset is the gap between object and
		// finger. For example, an object at y 1.0 touched at y 0.7 gives offset 0.3, which keeps
		// the grab point fixed while dragging.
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
