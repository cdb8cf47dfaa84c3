/*
 * Opens the door once the keyboard reports a valid code, through a handler subscribed only while
 * enabled. If the door is still closed, it disables the keyboard object's collider and fades every
 * fish over half a second. It fades the girl over one second and then deactivates her, toggles the
 * keyboard, opens the door and saves room 57 as reached.
 */
using UnityEngine;

public class Door056Controller : MonoBehaviour 
{	
	public KeyboardController keyboardController;
	
	private GameManager gameManager;
	private RoomController controller;
	public GameObject keyboard;
	public GameObject girl;
	public GameObject[] fishes;
	
	// Use this for initialization
	void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		// RoomController is taken from this same GameObject, so both components must share it.
		controller = GetComponent<RoomController>();
	}
	
	private void OnEnable()
	{
		if (keyboardController) 
		{
			keyboardController.OnValidValueEntered += ValidValueEntered;
		}
	}
	
	private void OnDisable()
    {
		if (keyboardController) 
		{
			keyboardController.OnValidValueEntered -= ValidValueEntered;
		}
	}
	
	public void Open()
	{
		controller.OpenDoor();
	}
	
	public void ValidValueEntered()
	{
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
		{
			keyboard.collider.enabled = false;
			
			foreach (GameObject fish in fishes)
			{
				LeanTween.alpha(fish, 0, 0.5f);
			}
			LeanTween.alpha(girl, 0, 1).setOnComplete(()=>{
															girl.SetActive(false);
															});
			keyboardController.ToggleKeyboard();
			
			controller.OpenDoor();
			
			//SETTING PP
					if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 57)
					{
					    PlayerPrefs.SetInt("LastOpenedRoomID", 57);
					}
					
					PlayerPrefs.SetInt("Room057State", 1);
					PlayerPrefs.Save();
					//SETTING PP
		}
	}
}
