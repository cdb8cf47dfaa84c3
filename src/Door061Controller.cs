/*
 * Runs the brick puzzle and the digit-password hint for this door. ControlButton checks that the
 * first eight bricks all show sprite id 1. If they do, it disables every brick collider, opens the
 * door and records progress in PlayerPrefs. enterPasswordChar, which Door061Reset calls, appends
 * one character at a time to currentPassword and clears it on any mismatch. After each character
 * it sets the tutorial animator to the next expected digit.
 */
using UnityEngine;

public class Door061Controller : MonoBehaviour {
	
	public GameObject[] bricks;
	
	GameManager gameManager;

	public RoomController controller;
		
	
	public string validPassword;
	public string currentPassword=string.Empty;
	
	void Start () {

		gameManager =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager >();

	
	}

	public void ControlButton()
	{
		// Only indexes 0 to 7 are tested, so bricks needs at least eight entries. Any further
		// entries are not tested, but their colliders are still disabled by the loop below.
		if((bricks[0].GetComponent<tk2dSprite>().spriteId==1)&&
		   (bricks[1].GetComponent<tk2dSprite>().spriteId==1)&&
		   (bricks[2].GetComponent<tk2dSprite>().spriteId==1)&&
		   (bricks[3].GetComponent<tk2dSprite>().spriteId==1)&&
		   (bricks[4].GetComponent<tk2dSprite>().spriteId==1)&&
		   (bricks[5].GetComponent<tk2dSprite>().spriteId==1)&&
		   (bricks[6].GetComponent<tk2dSprite>().spriteId==1)&&
		   (bricks[7].GetComponent<tk2dSprite>().spriteId==1))
		{
			foreach (GameObject brick in bricks)
			{
				// With colliders off, the bricks can no longer be clicked once the door has
				// opened.
				brick.collider.enabled = false;
			}

			controller.tutorialAnimator.SetInteger("State",0);
			controller.OpenDoor();


			// LastOpenedRoomID only moves forward. The default is 1 when the key is unset, and a
			// stored 70 stays 70.
			if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 62)
			{
				PlayerPrefs.SetInt("LastOpenedRoomID", 62);
			}
			
			PlayerPrefs.SetInt("Room062State", 1);
			PlayerPrefs.Save();
		}
	}

	public void enterPasswordChar(string str)
	{
		currentPassword+=str;
		
		// Trace with validPassword "314": entering "3" is a prefix match, so the hint becomes 1.
		// Then entering "5" gives "35", which is not a prefix, so state 9 is set and the input is
		// emptied.
		if(currentPassword.Length==validPassword.Length)
		{
			// A full match leaves the input as is; the next character makes it longer than
			// validPassword, which counts as a mismatch below.
			if(currentPassword.Equals(validPassword))
			{
				
			}else{
				controller.tutorialAnimator.SetInteger("State",9);
				currentPassword=string.Empty;
			}
		}else if(currentPassword.Length>validPassword.Length || !currentPassword.Equals(validPassword.Substring(0,currentPassword.Length)))
		{
			controller.tutorialAnimator.SetInteger("State",9);
			currentPassword=string.Empty;
		}

		if(currentPassword.Length<validPassword.Length)
		{
			// validPassword must contain only digits, or int.Parse throws. After a reset the input
			// is empty, so this shows the first digit again.
			controller.tutorialAnimator.SetInteger("State",int.Parse(validPassword.Substring(currentPassword.Length,1)));
		}
	}


}
