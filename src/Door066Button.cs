/*
 * Opens the door when all four barrels report isRight. It then destroys the loupe if the door
 * state reads opened, and unlocks room 67. Any other press plays a buzz. While isActive is set,
 * Update keeps the tutorial state matched to how many barrels, counted from index 0, are in place.
 */
using UnityEngine;

public class Door066Button : MonoBehaviour {
	
	public GameObject[] barrel;

	public RoomController controller;
	
	GameManager gameManager;

	public bool isActive = false;
	
	public GameObject loupe;
	
	void Start () {
		gameManager =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager >();
	}

	public void ClickOpenButton()
	{
		// Needs at least four barrels, each with a Door066Barrel component.
		if(barrel[0].GetComponent<Door066Barrel>().isRight && barrel[1].GetComponent<Door066Barrel>().isRight && barrel[2].GetComponent<Door066Barrel>().isRight && barrel[3].GetComponent<Door066Barrel>().isRight)
		{
			controller.tutorialAnimator.SetInteger("State",0);

			controller.OpenDoor();
			
			// Called after OpenDoor, so the loupe is destroyed only if the door state has already
			// changed to opened by this point.
			ExtractItem();
			
			// Clearing isActive stops Update from overwriting the state 0 set above.
			isActive = false;


			if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 67)
			{
				PlayerPrefs.SetInt("LastOpenedRoomID", 67);
			}
			
			PlayerPrefs.SetInt("Room067State", 1);
			PlayerPrefs.Save();
			
		}else{
			AudioSource.PlayClipAtPoint(gameManager.sndDz,Vector3.zero);
		}
	}

	void Update () {
		if(isActive)
		{
			// Only the leading run of correct barrels counts. None gives 5, barrel 0 alone gives
			// 6, barrels 0 and 1 give 7, barrels 0 to 2 give 8, and all four give 9. If barrels 0
			// and 2 are right but 1 is not, the state stays 6.
			if(barrel[0].GetComponent<Door066Barrel>().isRight)
			{
				controller.tutorialAnimator.SetInteger("State",6);
			
			if(barrel[1].GetComponent<Door066Barrel>().isRight)
			{
				controller.tutorialAnimator.SetInteger("State",7);
			
			if(barrel[2].GetComponent<Door066Barrel>().isRight)
			{
				controller.tutorialAnimator.SetInteger("State",8);
			
			if(barrel[3].GetComponent<Door066Barrel>().isRight)
			{
				controller.tutorialAnimator.SetInteger("State",9);
			}
			
			}
			}
			}else{
				controller.tutorialAnimator.SetInteger("State",5);
			}
			
		}

	}
	
	public void ExtractItem()
	{
		if(gameManager.GetDoorState()== (int) DoorState.IsOpened) 
		{
			loupe.GetComponent<PickedItem>().DestroyItem();
		}
	}
}
