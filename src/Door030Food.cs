using UnityEngine;

/// <summary>
/// Horizontal drag for the food, kept between local x -1 and 0. When released right of world x
/// -0.9, it slides to 0 and the rat comes out and becomes pickable.
/// </summary>
public class Door030Food : tk2dUIBaseItemControl {

	//Need tk2dUI Manager object to be referenced
	public tk2dUIManager uiManager;
	//boolean to check if the btn is active
	bool isBtnActive;

	private GameManager gameManager;
	public RoomController controller;
	public GameObject rat;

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
		// Only x follows the finger. Y and z keep their current values.
		newPos.y = transform.position.y;
		newPos.z = transform.position.z;
		transform.position = newPos;
		// Local x is clamped to the range -1 to 0, with y reset to -1.5 at either edge.
		if (uiItem.transform.localPosition.x < -1f){
			uiItem.transform.localPosition = new Vector3(-1f, -1.5f, 0);
		} else if (uiItem.transform.localPosition.x > 0f) {
			uiItem.transform.localPosition = new Vector3(0f, -1.5f, 0);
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
		// The release test uses world x, while the clamps above use local x.
		if (uiItem.transform.position.x > -0.9f) {
			controller.tutorialAnimator.SetInteger("State", 0);
			LeanTween.moveLocalX(uiItem.gameObject, 0f, 0.6f).setOnComplete (() => {
				AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
				// The rat's sprite changes before it slides out. It becomes pickable only after
				// that slide ends.
				rat.GetComponent<tk2dSprite>().SetSprite("Rat");
				LeanTween.moveLocalX (rat, 0.6f, 0.5f).setOnComplete (() => {
					rat.GetComponent<PickedItem>().enabled = true;
                	controller.tutorialAnimator.SetInteger("State", 2);
				});
			});
			// Disabling now unhooks the press handler so the food cannot be grabbed again. The
			// tween callbacks still run.
			this.enabled = false;
		}
	}
}
