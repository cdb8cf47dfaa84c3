/*
 * Completes the wire puzzle. FixWire plays a sound, hides the particle and slides gameBoard to
 * local y 6. When that tween finishes, it moves and reskins the wire, lights each lamp and starts
 * its blinking, disables the wire collider, opens the door and records progress for room 19.
 * ShowBoard slides the board back to y 0.
 */
using UnityEngine;

public class Door018Wire : MonoBehaviour
{
    public GameObject wire;
    public GameObject[] lamps;
    public RoomController roomController;
    public GameObject gameBoard;

    private GameManager gameManager;
    public GameObject particle;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void FixWire()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, new Vector3(0, 0, 0));
        particle.SetActive(false);

        // Every change to the room runs inside the completion callback, so the door opens only
        // after the board has moved away.
        LeanTween.moveLocalY(gameBoard, 6, 0.8f).setOnComplete(() =>
                                                           {
                                                               wire.transform.localPosition = new Vector2(-1.366331f, 2.56f);
                                                               wire.GetComponent<tk2dSprite>().SetSprite("Wire");
                                                               foreach (GameObject lamp in lamps)
                                                               {
                                                                   lamp.SetActive(true);
                                                                   lamp.GetComponent<Door018BlinkLamp>().BlinkLamp();
                                                               }
                                                               // Turning off the wire collider stops further clicks
                                                               // on the wire after the fix.
                                                               wire.collider.enabled = false;
                                                               roomController.OpenDoor();


                                                               // Only raises the saved furthest room; a saved value
                                                               // above 19 is kept.
                                                               if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 19)
                                                               {
                                                                   PlayerPrefs.SetInt("LastOpenedRoomID", 19);
                                                               }


                                                               PlayerPrefs.SetInt("Room019State", 1);
                                                               PlayerPrefs.Save();
        });
    }

    public void ShowBoard()
    {
        LeanTween.moveLocalY(gameBoard, 0, 0.8f);
        AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, new Vector3(0, 0, 0));
    }
}
