/*
 * Opens room 52's door with a Key while the door is closed. The ghost fades out over 1 second, the
 * key is consumed, the door opens, and room 53 is saved as unlocked.
 */
using UnityEngine;

public class Door052OpenThisDoor : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject ghost;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void OpenThisDoor()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Key"))
                {
                    controller.tutorialAnimator.SetInteger("State", 0);
                    // The fade runs alongside the door opening rather than before it.
                    LeanTween.alpha(ghost, 0, 1);

                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                    controller.OpenDoor();

                    // Progress only rises. A saved value of 55 is kept, and a saved 52 or a
                    // missing value becomes 53.
                    if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 53)
                    {
                        PlayerPrefs.SetInt("LastOpenedRoomID", 53);
                    }

                    PlayerPrefs.SetInt("Room053State", 1);
                    PlayerPrefs.Save();
                }
            }
        }
    }
}
