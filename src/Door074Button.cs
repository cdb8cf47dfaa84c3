/*
 * A two-step button. Applying the Key while the door is closed consumes it and swaps the closed
 * object for the open one. A later click, once open is showing, opens the door, turns this
 * collider off and saves room 75 as unlocked.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class Door074Button : MonoBehaviour
{
    public RoomController controller;
    private GameManager gameManager;
    public GameObject open;
    public GameObject closed;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void ClickButton()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem itm = gameManager.GetInventoryController().GetActiveItem();

            // Holding the Key always takes this branch, so the opening click needs a different
            // item or none at all.
            if (itm != null && itm.name.Equals("Key"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem();

                AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);
                closed.SetActive(false);
                open.SetActive(true);
            }
            else if(open.activeSelf)
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                collider.enabled = false;
                controller.OpenDoor();

                // Only raised, never lowered, so a higher saved room stays.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 75)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 75);
                }

                PlayerPrefs.SetInt("Room075State", 1);
                PlayerPrefs.Save();
            }
        }
    }
}
