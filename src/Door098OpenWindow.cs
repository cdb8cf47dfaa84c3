using UnityEngine;

/// <summary>
/// Drags the window upwards only. At local y 0.7 or above it slides to 1.0 and the key becomes
/// touchable.
/// </summary>
public class Door098OpenWindow : tk2dUIBaseItemControl
{
	
	// The UIManager this item is a child of
	public tk2dUIManager uiManager = null;
	
	// Flag indicating whether the button is currently active or inactive
	private bool isBtnActive = false;
	
	private GameManager gameManager;
	public RoomController controller;
	private Vector3 offset = Vector3.zero;
	public GameObject key;
	
	
	/*Receives reference to game manager*/
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	
	void OnEnable()
	{
		// Subscribes to delegate functions when the button has been pressed or released
		if (uiItem) {
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}
	
	
	void OnDisable()
	{
		// Removes any delegate functions when the button has been pressed or released
		if (uiItem) {
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		
		// In case this object is disabled while the button is pressed then 
		// deactivate this item and remove the delegate function which updates the 
		// button item position.
		if (isBtnActive) {
			if (tk2dUIManager.Instance__NoCreate != null) {
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			isBtnActive = false;
		}
	}
	
	
	// Function for moving the button's position, updated from the 
	// UIManagers OnInputUpdate event.
	void UpdateBtnPosition()
	{
		Vector3 newPos = CalculateNewPos();
		// Only y follows the finger; x and z are held.
		newPos.x = transform.position.x;
		newPos.z = transform.position.z;
		transform.position = newPos;
		
		// Anything below 0.24 snaps back to the rest pose, so the window cannot be pushed down
		// past its start.
		if (uiItem.transform.localPosition.y < 0.24f) {
			uiItem.transform.localPosition = new Vector3 (2.0f, 0.24f, 0.0f);
		}
		
		// Needs 0.46 of upward drag from the rest y of 0.24.
		if(uiItem.transform.localPosition.y >= 0.7f) {
			controller.tutorialAnimator.SetInteger ("State", 0);
		
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
			
			LeanTween.moveLocalY(gameObject, 1.0f, 0.5f).setOnComplete(() => {
				controller.tutorialAnimator.SetInteger ("State", 3);
				// The key has no active collider until the window is open.
				key.collider.enabled = true;
			});
			// Disabling runs OnDisable while isBtnActive is still true, which removes the
			// OnInputUpdate handler.
			this.enabled = false;
		}
				
		
	}
	
	// Calculates and returns the new world position, based on the position of the mouse or touch point
	Vector3 CalculateNewPos()
	{
		Vector2 currentPos = uiItem.Touch.position;
		Camera currentCam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		Vector3 newPos = currentCam.ScreenToWorldPoint(new Vector3(currentPos.x, currentPos.y, transform.position.z - currentCam.transform.position.z));
		
		// Lock position in z axes
		newPos.z = transform.position.z;
		
		// Apply any offset from the mouse down point
		newPos += offset;
		
		return newPos;
	}
	
	
	
	// Callback function for button pressed delegate
	public void ButtonDown()
	{
		// Keeps the update handler from being added twice.
		if (!isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		
		isBtnActive = true;
		
		// Since the button is being pressed at some point on the button, calculate an offset
		// from this point to the tip of the button.
		// This is so that when dragging around the actual tip it will appear as if the point
		// where the the finger is, or where the mouse was clicked, is the actual tip of the button.
		offset = Vector3.zero; // Zero the offset so that it does not interfere with the the calculation of the position
		Vector3 newPos = CalculateNewPos();
		// Example: a press 0.2 above the pivot gives an offset of -0.2 in y, so the pivot stays
		// that far below the finger.
		offset = transform.position - newPos;
	}
	
	
	// Callback function for button release delegate
	public void ButtonRelease()
	{
		if (isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		
		isBtnActive = false;
	}
}
