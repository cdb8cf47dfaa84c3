/*
 * Lets the player drag the gift horizontally through a tk2d UI item. ButtonDown records the offset
 * between gift and touch and hooks UpdateBtnPosition into the UI manager's per-frame input update;
 * ButtonRelease or disabling unhooks it. Once moved, the gift ends at local x 0, the tutorial goes
 * to state 2 and the component disables itself. Update shows the action hint once when room 7 is
 * active and clears it while the tutorial animator's local x is below 10.
 */
using UnityEngine;

public class Door007SwipeGift : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	private bool isBtnActive;
	private GameManager gameManager;
    public RoomController controller;
    public Animator actionHint;
    private bool hint;

	private Vector3 offset = Vector3.zero;
	private Vector3 tmpTree = Vector3.zero;

	// Use this for initialization
	void Start () 
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    void Update()
    {
        if (this.gameManager.GetActiveRoomId() == 7)
        {
            if (!this.hint)
            {
                this.actionHint.SetInteger("ActionHint", 1);
                this.hint = true;
            }
        }

		if(this.controller.tutorialAnimator.transform.localPosition.x < 10f)
		{
			this.actionHint.SetInteger("ActionHint", 0);
		}
    }

	void OnEnable()
	{
		if (uiItem)
		{
			uiItem.OnDown += this.ButtonDown;
			uiItem.OnRelease += this.ButtonRelease;
		}    
	}
	
	
	// Called when disabled
	void OnDisable()
	{
		if (uiItem)
		{
			uiItem.OnDown -= this.ButtonDown;
			uiItem.OnRelease -= this.ButtonRelease;
		}
		
		// Unhooks the per-frame handler if the component is disabled mid-drag; Instance__NoCreate
		// is checked so no UI manager is created just to unsubscribe.
		if (isBtnActive)
		{
			if (tk2dUIManager.Instance__NoCreate != null)
			{
				tk2dUIManager.Instance.OnInputUpdate -= this.UpdateBtnPosition;
			}
			
			isBtnActive = false;
		}
	}
	
	
	// Called each frame when OnInputUpdate is subscribed to when you press the button
	private void UpdateBtnPosition()
	{
		Vector3 newPos = CalculateNewPos();
		newPos.y = transform.position.y;
		newPos.z = transform.position.z;
		
		transform.position = newPos;

		if(this.uiItem.transform.localPosition.x <= 0f)
		{
			this.uiItem.transform.localPosition = new Vector3(0f, -2.35f, -1f);
            this.controller.tutorialAnimator.SetInteger("State", 2);
			this.enabled = false;
		}
		else if(this.uiItem.transform.localPosition.x > 1.74f)
		{
			this.uiItem.transform.localPosition = new Vector3(1.74f, -2.35f, -1f);
		}

		// Compares world x with 1.74; any other value tweens the gift to local x 0 over 0.5 s,
		// clicks when done, and disables the component, which unsubscribes through OnDisable.
		if(this.uiItem.transform.position.x != 1.74f)
		{
			this.controller.tutorialAnimator.SetInteger("State", 2);
			this.actionHint.SetInteger("ActionHint", 0);
			LeanTween.moveLocalX(this.uiItem.gameObject, 0f, 0.5f).setOnComplete(()=>{
				AudioSource.PlayClipAtPoint(this.gameManager.sndClick, Vector3.zero);
			});
			this.enabled = false;
		}
	}
	
	
	// Updates the position of the button with respect of the initial click
	Vector3 CalculateNewPos()
	{
		Vector2 touchPos = uiItem.Touch.position;
		
		Camera uiCamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		Vector3 newPos = uiCamera.ScreenToWorldPoint( new Vector3( touchPos.x, touchPos.y, transform.position.z - uiCamera.transform.position.z ) );
		newPos.z = transform.position.z;
		newPos += offset;
		return newPos;
	}
	
	
	// Called when the button is down
	public void ButtonDown()
	{
		// isBtnActive stops a second subscription if ButtonDown fires twice without a release.
		if (!isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate += this.UpdateBtnPosition;
		}
		
		isBtnActive = true;
		
		offset = Vector3.zero;
		
		Vector3 newPos = CalculateNewPos();
		// The offset stops the gift jumping under the finger: gift at x 1.74 and touch at 2.0 give
		// offset -0.26, so dragging the touch to 1.5 puts the gift at 1.24.
		offset = transform.position - newPos;
	}
	
	
	// Called when the button is released
	public void ButtonRelease()
	{
		if (isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate -= this.UpdateBtnPosition;
		}
		
		isBtnActive = false;
	}
}
