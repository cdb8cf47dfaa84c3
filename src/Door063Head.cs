/*
 * Final step of this door. Using HatItem while the door is closed consumes it, shows the hat,
 * starts the head and paw animators and activates the sound object. Two seconds later,
 * OpenThisDoor opens the door and unlocks room 64 in PlayerPrefs.
 */
using UnityEngine;

public class Door063Head : MonoBehaviour {
	
	GameManager gameManager;

	public RoomController controller;

	public Animator headAnimator;
	public Animator pawAnimator;
	
	public GameObject sound;
	
	void Start () {
		gameManager =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager >();
	}

	public void MakeHat()
	{
		if(gameManager.GetDoorState()== (int) DoorState.IsClosed)
		{
			PickedItem t_Item=gameManager.GetInventoryController().GetActiveItem();
			if(t_Item!=null)
			{
				if(t_Item.gameObject.name.Equals("HatItem")) 
				{
					controller.tutorialAnimator.SetInteger("State",0);
					
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					
					gameObject.renderer.enabled = true;
					
					headAnimator.enabled = true;
					
					pawAnimator.enabled = true;
					
					sound.SetActive(true);
					
					// Invoke looks up OpenThisDoor by its string name, so renaming that method
					// breaks this call without a compile error.
					Invoke("OpenThisDoor",2);
					this.enabled = false;
				}
			}
		}
	}

	void OpenThisDoor()
	{
		controller.OpenDoor();

		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 64)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 64);
		}
		
		PlayerPrefs.SetInt("Room064State", 1);
		PlayerPrefs.Save();
	}
}
