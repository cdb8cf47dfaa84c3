/*
 * Reacts to the keyboard's outcome. A valid value closes the keyboard, plays a sound and calls
 * CrashWindow 0.2 s later. Update also watches for the text ERROR and crashes the window
 * immediately. Either way the window, glass and bandage are shown.
 */
using UnityEngine;

public class Door069KeyboardEventsHandler : MonoBehaviour 
{
	public KeyboardController keyboardController;
	private GameManager gameManager;
	public GameObject bandage;
	public GameObject glass;
	public GameObject window;
	private bool isActive;
	public RoomController controller;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable()
	{ 
		if (keyboardController) { 
			keyboardController.OnValidValueEntered += ValidValueEntered; 
 		} 
	}

	void OnDisable()
	{ 
		if (keyboardController) { 
			keyboardController.OnValidValueEntered -= ValidValueEntered; 
 		} 
	}

	public void ValidValueEntered() {
        keyboardController.ToggleKeyboard();
        AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
        Invoke("CrashWindow", 0.2f);
	}

	void CrashWindow() {
        controller.tutorialAnimator.SetInteger("State", 2);
        AudioSource.PlayClipAtPoint(gameManager.sndGlass, Vector3.zero);
		window.SetActive (true);
		glass.SetActive (true);
		bandage.SetActive (true);
	}

	void Update() {
		// isActive makes the ERROR branch run once, even while currentValue stays ERROR on later
		// frames.
		if (keyboardController.currentValue == "ERROR" && !isActive) {
			isActive = true;
			keyboardController.ToggleKeyboard();
			CrashWindow();
		}
	}
}
