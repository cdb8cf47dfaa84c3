using UnityEngine;

/// <summary>
/// Vertical drag for the book, with x pinned. Pulling it below local y -0.08 ends the drag and, if
/// the book is visible, reveals the box.
/// </summary>
public class Door028SlideBook : tk2dUIBaseItemControl {

	//Need tk2dUI Manager object to be referenced
	public tk2dUIManager uiManager;
	//boolean to check if the btn is active
	bool isBtnActive;
    private GameManager gameManager;
	public RoomController controller;
	public GameObject box;

	private Vector3 offset = Vector3.zero;
	private Vector3 tmpTree = Vector3.zero;

	void Start() {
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
		// Only y follows the finger. X and z keep their current values.
		newPos.x = transform.position.x;
		newPos.z = transform.position.z;
		transform.position = newPos;
		// Above -0.05 the book snaps to (-1.75, -0.05), so it cannot be raised past its resting
		// spot.
		if (uiItem.transform.localPosition.y > -0.05f){
			uiItem.transform.localPosition = new Vector3(-1.75f, -0.05f, 0);
		} else if (uiItem.transform.localPosition.y < -0.08f) {
			uiItem.transform.localPosition = new Vector3(-1.6f, -0.06f, 0);
			controller.tutorialAnimator.SetInteger("State", 0);
			if (gameObject.renderer.enabled) {
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
				gameObject.transform.localRotation = new Quaternion(0, 0, 10, 180);
	            box.SetActive(true);
	            controller.tutorialAnimator.SetInteger("State", 4);
	           	gameObject.collider.enabled = false;
			}
            // Disabling while isBtnActive is still true lets OnDisable remove the input update
            // handler.
            this.enabled = false;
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
		if (!isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		isBtnActive = true;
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
	}
}
