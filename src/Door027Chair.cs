using UnityEngine;

/// <summary>
/// Drag handle for the chair. It moves only along x while the touch is held. When released at world
/// x of -1 or less, it slides away and enables the bear body's collider.
/// </summary>
public class Door027Chair : tk2dUIBaseItemControl {

	//Need tk2dUI Manager object to be referenced
	public tk2dUIManager uiManager;
	//boolean to check if the btn is active
	bool isBtnActive;

	private GameManager gameManager;
	public RoomController controller;
	public GameObject bearBody;

	private Vector3 offset = Vector3.zero;
	private Vector3 tmpTree = Vector3.zero;

	//Start Find the director object
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	//OnEnable function when the btn is show on the screen
	void OnEnable() {
		//Add two function ButtonDown and ButtonRelease
		if (uiItem) {
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}
	
	//OnDisable if the button is disable 
	void OnDisable() {
		if (uiItem) {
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
	//The function to update the position of the btn when button active
	void UpdateBtnPosition() {
		Vector3 newPos = CalculateNewPos();
		// Only x follows the finger. Y and z keep their current values, so the chair slides
		// horizontally.
		newPos.y = transform.position.y;
		newPos.z = transform.position.z;
		transform.position = newPos;
		// Local x is capped at -0.8, so the chair can be pulled left but not moved right past that
		// point.
		if (uiItem.transform.localPosition.x > -0.8f){
			uiItem.transform.localPosition = new Vector3(-0.8f, -1.9f, 0);
		}
	}
	
	//The function to Calculate the btn new position
	private Vector3 CalculateNewPos() {
		Vector2 tmpPos = uiItem.Touch.position;
		Camera uiCam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		Vector3 newPos = uiCam.ScreenToWorldPoint(new Vector3(
		   tmpPos.x,
		   tmpPos.y,
		   transform.position.z - uiCam.transform.position.z));

		newPos.z = transform.position.z;
		newPos += offset;
		return newPos;
	}
	
	//The function to active the btn
	public void ButtonDown() {
		// This guard stops a repeated press from adding the update handler twice.
		if (!isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		isBtnActive = true;
		// Clearing the offset first makes CalculateNewPos return the raw touch point. The stored
		// difference then keeps the grabbed spot under the finger instead of snapping the chair's
		// origin to it.
		offset = Vector3.zero;
		Vector3 newPos = CalculateNewPos();
		offset = transform.position - newPos;
	}
	
	//The function to stop the btn update
	public void ButtonRelease() {
		if (isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		isBtnActive = false;
		if (uiItem.transform.position.x <= -1f) {
			controller.tutorialAnimator.SetInteger("State", 0);
			LeanTween.moveLocalX (uiItem.gameObject, -4f, 1f).setOnComplete(()=>{
				AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
	            bearBody.collider.enabled = true;
	            controller.tutorialAnimator.SetInteger("State", 3);
			});
			// Disabling runs OnDisable, which unhooks the press and release handlers, so the chair
			// cannot be dragged again while it slides away.
			this.enabled = false;
		}
	}
}
