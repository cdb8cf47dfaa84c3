/*
 * Reacts to the keyboard reporting a valid entry: it fades out the robot's light and number, opens
 * the door through the RoomController on this same object, closes the keyboard and saves room 98
 * as reached. The handler is attached in OnEnable and removed in OnDisable, so a disabled object
 * no longer reacts.
 */
using UnityEngine;

public class Door097KeyboardEventsHandler : MonoBehaviour {	
	
	public KeyboardController keyboardController;

	private GameManager gameManager;
	public GameObject light;
	public GameObject number;
	public GameObject particles;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	void OnEnable()
	{
		// Subscribe to events for when the entered value was valid
		if (keyboardController) {
			keyboardController.OnValidValueEntered += ValidValueEntered;
		}
	}
	
	void OnDisable()
	{
		// Remove events for when the entered value was valid
		if (keyboardController) {
			keyboardController.OnValidValueEntered -= ValidValueEntered;
		}
		
	}
			
	public void ValidValueEntered() {
	
		particles.SetActive(false);	
		LeanTween.alpha(light,0.0f,0.5f);
		LeanTween.alpha(number,0.0f,0.5f).setOnComplete(() => {
			light.SetActive(false);
			number.SetActive(false);
		});
		
		gameObject.GetComponent<RoomController>().OpenDoor();
		keyboardController.ToggleKeyboard();
		
		// Only raises the saved progress, so a stored 99 stays 99, while 97 or the default 1
		// becomes 98.
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 98) {
			PlayerPrefs.SetInt("LastOpenedRoomID", 98);
		}
		PlayerPrefs.SetInt("Room098State", 1);
		PlayerPrefs.Save();

	}
}
