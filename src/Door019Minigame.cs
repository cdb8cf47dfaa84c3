/*
 * A two-lever hold puzzle. Conductors call switchLeverOff on press and switchLeverOn on release,
 * and the animator's IsPressed flag is set when two are held. While the flag stays set, Update
 * counts down a 6.1 second timer; any release clears the flag and resets the timer. When the timer
 * reaches zero, the animator and conductors are disabled, this object fades out, and then the door
 * moves, opens and progress is saved for room 20.
 */
using UnityEngine;

public class Door019Minigame : MonoBehaviour
{
    public int leversPressed;
    public GameObject smth;

    private float myTimer = 6.1f;

    private GameManager gameManager;
    public Animator animator;
    public GameObject[] conductors;
    private bool isDone = false;
    public RoomController controller;
    public GameObject door;
    public bool rightBUtton = false;
    public bool leftButton = false;

    public Animator actionHint;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void switchLeverOff()
    {
        leversPressed++;
        // Only the exact step to two sets the flag; a third press does not set it again.
        if (leversPressed == 2)
        {
            if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
            {
                animator.SetBool("IsPressed", true);
            }
        }
    }

    public void switchLeverOn()
    {
        leversPressed--;
        animator.SetBool("IsPressed", false);

        // Clamped at zero so extra releases can't push the count negative.
        if (leversPressed < 0)
        {
            leversPressed = 0;
        }
    }

    void Update()
    {
        // Clears the action hint once the tutorial animator's local x drops below 10.
        if (controller.tutorialAnimator.transform.localPosition.x < 10)
        {
            actionHint.SetInteger("ActionHint", 0);
        }
        if (animator.GetBool("IsPressed"))
        {
            myTimer -= Time.deltaTime;

            if (myTimer <= 0)
            {
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, new Vector3(0, 0, 0));


                animator.enabled = false;

                foreach (GameObject conductor in conductors)
                {
                    conductor.SetActive(false);
                }
                actionHint.SetInteger("ActionHint", 0);
                controller.tutorialAnimator.SetInteger("State", 0);

                LeanTween.alpha(gameObject, 0, 1.5f).setOnComplete(() =>
                                                               {
                    door.transform.localPosition = new Vector3(0.03825378f, -0.3322865f, 11f);
                    controller.OpenDoor();

                    if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 20)
                    {
                        PlayerPrefs.SetInt("LastOpenedRoomID", 20);
                    }

                    PlayerPrefs.SetInt("Room020State", 1);
                    PlayerPrefs.Save();
                });

                // Disabled right after the fade starts, so Update can't rerun the win sequence
                // while IsPressed is still set.
                this.enabled = false;
            }
        }
        else
            if (!animator.GetBool("IsPressed"))
            {
                myTimer = 6.1f;
            }
    }
}
