/*
 * Slides the shell upward with a drag, using the same hook-and-offset scheme as Door095SlidePaper
 * but moving only y. Local y is held at 0.45 or more. At 0.6 the shell slides to 0.9 and then the
 * key's collider is enabled. The component disables itself as soon as the slide starts.
 */
using UnityEngine;

public class Door096Shell : tk2dUIBaseItemControl {

	public tk2dUIManager uiManager;
	/// <summary>
	/// True while UpdateBtnPosition is hooked, so it is never added twice or removed when absent.
	/// </summary>
	private bool isBtnActive = false;
	private GameManager gameManager;
	private Vector3 offset = Vector3.zero;
	public RoomController controller;
	public GameObject key;

	void Start () 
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
		// X and z are kept from the current position, so the drag moves the shell only along y.
		desiredPosition.x = transform.position.x;
		desiredPosition.z = transform.position.z;
		transform.position = desiredPosition;
		
		// Dragging below 0.45 snaps the shell to a fixed local point at y 0.45.
		if (uiItem.transform.localPosition.y < 0.45f) 
		{
			uiItem.transform.localPosition = new Vector3 (-1.73f, 0.45f, 0f ); 
		}
		
		if (uiItem.transform.localPosition.y >= 0.6f) 
		{
			controller.tutorialAnimator.SetInteger("State", 0);
			// The key becomes clickable only when the slide finishes, and the tutorial then moves
			// to state 4.
			LeanTween.moveLocalY(gameObject, 0.9f, 0.5f).setOnComplete(() => 
			                                                                      {
				AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
				controller.tutorialAnimator.SetInteger("State", 4);
				key.collider.enabled = true;
			});
			this.enabled = false;
		}
	}
	
	Vector3 CalculateNewPos() 
	{
		Vector2 finger = uiItem.Touch.position;
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		// The depth is the object's z minus the camera's, so the touch lands on the shell's plane.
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
		// The offset keeps the grabbed point under the finger; it is cleared first so the raw
		// point is measured.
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
