using UnityEngine;

/// <summary>
/// Lets the player drag the left door half leftward until it snaps open.
/// </summary>
public class Door036LeftDoor : tk2dUIBaseItemControl {

	public tk2dUIManager uiManager; // For tk2d parametres
	private bool isBtnActive;
	private GameManager gameManager; // Crate the variable of gameManager
	private Vector3 offset = Vector3.zero;
	public RoomController controller;

	private void Start () {
		// Find the game object with tag and get the script
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Handlers attach only while enabled; Door036Button enables this script after closing the
	/// doors.
	/// </summary>
	void OnEnable()
	{
		// Check if uiItem is exist
		if (uiItem)
		{
			// Subscribing to the methods for up/down button situation
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}
	
	// Unsubscribe to the methods after finish button action
	void OnDisable()
	{
		// Check if uiItem is exist
		if (uiItem)
		{
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		// Check if button is still in action
		if (isBtnActive == true) {
			// Check UIManager singletone is exist
			if(tk2dUIManager.Instance__NoCreate != null)
			{
				// Instance__NoCreate is checked so disabling during shutdown does not create a new
				// UI manager.
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition; // Stop calling the button control method on input update
			}
			isBtnActive = false; // Button is not active
		}
	}
	
	// Method that fixing the position of button
	private void UpdateBtnPosition()
	{
		Vector3 posInWorldSpace = CalculateNewPos(); // Method to get the position of touch
		// Only x follows the finger; y and z stay fixed.
		posInWorldSpace.y = transform.position.y;
		posInWorldSpace.z = transform.position.z;
		transform.position = posInWorldSpace;

		// Check button position to make it in the targeted area
		if (uiItem.transform.localPosition.x > -0.7f) {
			// The door cannot be pushed right past its closed position at -0.7.
			uiItem.transform.localPosition = new Vector3 (-0.7f, 0.15f, 0f);
		}

		// Past -1.0 in world x, the door snaps to -1.5, which Door036Controller treats as open.
		if (uiItem.transform.position.x <= -1.0f) {
			controller.tutorialAnimator.SetInteger ("State", 0);
			LeanTween.moveLocalX(this.gameObject, -1.5f, 0.3f).setOnComplete (
				() => {AudioSource.PlayClipAtPoint (gameManager.sndTouch, Vector3.zero);
				// Indicate next step
				controller.tutorialAnimator.SetInteger ("State", 3);});
			// Desactivate the script
			this.enabled = false;
		}
	}
	
	// Method for getting the position 
	private Vector3 CalculateNewPos()
	{
		// Method of position detecting while touch is active
		Vector2 touchPos = uiItem.Touch.position;
		// Method for getting the position in space
		Camera currentCam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		// Depth is the distance from camera to the door, so the touch maps onto the door's plane.
		Vector3 newPos = currentCam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - currentCam.transform.position.z));
		newPos.z = transform.position.z;
		// The grab offset keeps the door from jumping to the touch point.
		newPos += offset;
		return newPos;
	}
	
	// Button became isBtnActive, and methods run once only
	public void ButtonDown()
	{
		// Check, to call duble methods
		if (isBtnActive == false) {
			// Update the position on each input update until ButtonRelease is called
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		// Making the button isBtnActive
		isBtnActive = true;
		// Find the offset for button in space
		offset = Vector3.zero;
		// Offset is zeroed first so CalculateNewPos gives the raw touch point.
		Vector3 newPos = CalculateNewPos ();
		offset = transform.position - newPos;
	}
	
	// Method callus once time only
	public void ButtonRelease()
	{
		// Check the button is isBtnActive
		if (isBtnActive == true) {
			// Unhooking only when active avoids removing a handler that was never added.
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;			
		}
		// Button in bunk position
		isBtnActive = false; 
	}
}
