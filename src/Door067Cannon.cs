/*
 * Lets the player rotate the cannon by dragging and unlocks firing once it reaches a set angle.
 * ButtonDown subscribes UpdateBtnPosition to tk2d's input update and records an offset. Each
 * update then turns only the z angle with the touch, and ButtonRelease or OnDisable unsubscribes.
 */
using UnityEngine;

public class Door067Cannon : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	private bool isBtnActive;
	private GameManager gameManager;
	public RoomController controller;
	private bool isUsed;
	private Vector3 offset = Vector3.zero;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable () { 
		if (uiItem) 
		{
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease; 
 		} 
	}

	void OnDisable() { 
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

	private void UpdateBtnPosition() {
		Vector3 updatedPos = CalculateNewPos();
		updatedPos.y = this.transform.eulerAngles.y;
		updatedPos.x = this.transform.eulerAngles.x; //фиксим 
		this.transform.eulerAngles = updatedPos; 
		// Any z under 250 snaps back to 0. A z above 310 up to 340, e.g. 320, locks in: the drag
		// is released, z tweens to 300, Door067CannonFire is enabled and this script is disabled.
		if (uiItem.transform.eulerAngles.z < 0f || uiItem.transform.eulerAngles.z < 250f) {
			uiItem.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		}
		else if (uiItem.transform.eulerAngles.z <= 340f) {
			if (uiItem.transform.eulerAngles.z > 310f) {
				controller.tutorialAnimator.SetInteger("State", 0);
				AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
				// Releasing first clears isBtnActive, so OnDisable skips its own unsubscribe.
				ButtonRelease();
				LeanTween.rotateZ(uiItem.gameObject, 300f, 0.5f).setOnComplete(() => {
					controller.tutorialAnimator.SetInteger("State", 3);
				});
				gameObject.GetComponent<Door067CannonFire>().enabled = true;
				this.enabled = false;
			}
		}
	}

	private Vector3 CalculateNewPos() {
		Vector3 fingerPos = uiItem.Touch.position;
		Camera camera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		Vector3 updatedPos = -camera.ScreenToWorldPoint(new Vector3(fingerPos.z, fingerPos.x, fingerPos.y)) / 5;
		updatedPos += offset;

		return updatedPos;
	}
	public void ButtonDown() {
		AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
		if (!isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition; //отслеживать
		}
		isBtnActive = true;
		offset = Vector3.zero;
		Vector3 initUpdatedPos = CalculateNewPos();
		// Offset is cleared first so this reads the raw angle; current z 10 and raw z -4 give
		// offset 14, so dragging starts at 10 without a jump.
		offset = this.transform.eulerAngles - initUpdatedPos;
	}

	public void ButtonRelease() {
		if (isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		isBtnActive = false;
	}
}
