/*
 * A lever that opens room 49's door. A click plays a sound and turns the lever 180 degrees over 1
 * second. After that, OpenThisDoor opens the door and saves room 50 as unlocked.
 */
using UnityEngine;

// Door - 49

public class Door049PresToLever : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    private new AudioSource audio;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
    public void ClickLever()
    {
        controller.tutorialAnimator.SetInteger("State", 0);
        AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
        LeanTween.rotateZ(gameObject, 180, 1).setOnComplete(() => 
        {
            OpenThisDoor();
        });
    }

    /// <summary>
    /// Unlike the item-based doors, this does not check the door state or any item. Every call
    /// opens the door and writes the progress again.
    /// </summary>
    public void OpenThisDoor()
    {
        controller.tutorialAnimator.SetInteger("State", 0);
        controller.OpenDoor();

        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 50)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 50);
        }

        PlayerPrefs.SetInt("Room050State", 1);
        PlayerPrefs.Save();
    }
}
