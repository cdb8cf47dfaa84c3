using UnityEngine;

/// <summary>
/// Opens the main door once both halves are dragged fully open, unlocking room 37.
/// </summary>
public class Door036Controller : MonoBehaviour {

	public GameObject[] doors; // Array of GameObjects
	public RoomController controller;
	
	void Update () {
		// Check if doors is opened
		if(doors[0].transform.localPosition.x <= -1.5f)
		{
			// Threshold 1.4 matches the right half's tween end, and -1.5 matches the left half's.
			if(doors[1].transform.localPosition.x >= 1.4f)
			{
				// OpenThisDoor disables the script, so this runs once.
				OpenThisDoor();
			}
		}
	}
	
	void OpenThisDoor()
	{
		// Open main door
		controller.OpenDoor ();	
		// For level select scene. Unlocking the level
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 37)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 37); // Find the last openned level
		}
		// Saving the player progress
		PlayerPrefs.SetInt("Room037State", 1);
		// Immediately write the progress to disk
		PlayerPrefs.Save();
		// Deactivate this script
		this.enabled = false;
	}
}
