/*
 * Door button that takes two steps. First, using a Key on it consumes the key and changes the
 * button's sprite. Later, a tap with any other item or with no item opens the door when the sprite
 * id equals 3, then saves room 49 as unlocked. Nothing happens while the door is not closed.
 */
using UnityEngine;

public class Door048Button : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject buttonDoor;

	// Use this for initialization
	void Start () 
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void PressButton()
    {
		if (gameManager.GetDoorState () == (int) DoorState.IsClosed)
		{
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                // A second Key tap runs this branch again instead of opening the door. Only a
                // non-Key item or an empty hand reaches the open check.
                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Key"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);

                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    buttonDoor.GetComponent<tk2dSprite>().SetSprite("ButtonDoorOpened");
                }
                else
                {
                    // This block repeats the empty-hand branch below. The door opens the same way
                    // whether or not some other item is selected.
                    if (buttonDoor.GetComponent<tk2dSprite>().spriteId == 3)
                    {
                        controller.tutorialAnimator.SetInteger("State", 0);
                        controller.OpenDoor();

                        // Saved progress only goes up: room 49 is written only if no later
                        // room is already unlocked.
                        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 49)
                        {
                            PlayerPrefs.SetInt("LastOpenedRoomID", 49);
                        }

                        PlayerPrefs.SetInt("Room049State", 1);
                        PlayerPrefs.Save();
                    }
                }
            }
            else
            {
                if (buttonDoor.GetComponent<tk2dSprite>().spriteId == 3)
                {
                    controller.tutorialAnimator.SetInteger("State", 0);
                    controller.OpenDoor();

                    if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 49)
                    {
                        PlayerPrefs.SetInt("LastOpenedRoomID", 49);
                    }

                    // The room state is written on every successful open, even if it is already 1.
                    PlayerPrefs.SetInt("Room049State", 1);
                    PlayerPrefs.Save();
                }
            }
		}
    }
}
