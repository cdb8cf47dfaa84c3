using UnityEngine;

/// <summary>
/// Horizontal drag for the rock. Unlike the other drags, it completes during the drag, as soon as
/// world x reaches -1.4, without waiting for release.
/// </summary>
public class Door031Rock : tk2dUIBaseItemControl {

	//Need tk2dUI Manager object to be referenced
	public tk2dUIManager uiManager;
	//boolean to check if the btn is active
	bool isBtnActive;

	private GameManager gameManager;
	public RoomController controller;
	public GameObject showel;

	//Vector 3 to track the mouse local position
	private Vector3 offset = Vector3.zero;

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
		newPos.y = transform.position.y;
		newPos.z = transform.position.z;
		transform.position = newPos;
		// Local x is clamped to the range -1.5 to 0, with y reset to -2 at either edge.
		if (uiItem.transform.localPosition.x < -1.5f){
			uiItem.transform.localPosition = new Vector3(-1.5f, -2f, 0);
		} else if (uiItem.transform.localPosition.x > 0f) {
			uiItem.transform.localPosition = new Vector3(0f, -2f, 0);
		}
		//Check if the object is on it`s own place
		if (uiItem.transform.position.x >= -1.4f) {
			controller.tutorialAnimator.SetInteger("State", 0);
			//Move it and play a sound
			LeanTween.moveLocalY(uiItem.gameObject, -2.2f, 0.3f);
			LeanTween.rotateZ(uiItem.gameObject, -110f, 0.3f);
			LeanTween.moveLocalX (uiItem.gameObject, 0f, 0.3f).setOnComplete (() => {
				AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                controller.tutorialAnimator.SetInteger("State", 2);
				// The shovel's shake check starts only after the rock has been moved aside.
				showel.GetComponent<Door031Showel>().enabled = true;
			});
			// Disabling while isBtnActive is true makes OnDisable remove the update handler, so
			// this block runs only once while the tweens play.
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
