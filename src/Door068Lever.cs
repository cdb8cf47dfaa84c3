/*
 * Pulls the lever. OnClick sets the lever's pulled pose, disables its collider so it works once,
 * and fades the display out and the glow in over 1 s each. OpenThisDoor then opens the door and
 * unlocks room 69.
 */
using UnityEngine;

public class Door068Lever : MonoBehaviour
{
    public RoomController controller;
    private GameManager gameManager;
    public GameObject display;
    public GameObject glow;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OnClick()
    {
        controller.tutorialAnimator.SetInteger("State", 0);
        AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
        gameObject.transform.eulerAngles = new Vector3(0, 0, 99);
        gameObject.transform.localPosition = new Vector3(1.42f, 0.56f, -1f);
        gameObject.collider.enabled = false;
        LeanTween.alpha(display, 0, 1).setOnComplete(() =>
       {
           LeanTween.alpha(glow, 1, 1).setOnComplete(() =>
           {
               OpenThisDoor();
           });
       });
        this.enabled = false;
    }

    void OpenThisDoor()
    {
        controller.OpenDoor();
        // LastOpenedRoomID, default 1, is only raised, never lowered; Room069State is set to 1.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 69)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 69);
        }
        PlayerPrefs.SetInt("Room069State", 1);
        PlayerPrefs.Save();
    }
}
