/*
 * Turns swipes in room 43 into a digit code and checks it against validValue. Each finished swipe
 * adds one digit to currentValue: down 1, left 2, up 3, right 4. Input that is too long or has a
 * wrong prefix is cleared with an error sound, and a full match opens the door and saves progress.
 * After every touch the tutorial animator's State is set to the next expected digit, so the hint
 * shows which swipe comes next. PlayAnimation and StopAnimation switch a separate "Hint1"
 * animation on and off.
 */
using UnityEngine;

public class Door043Hint : MonoBehaviour
{
    /// <summary>
    /// prePosition is where the current touch began; lastPosition is the latest point reached while
    /// it moved.
    /// </summary>
    private Vector2 prePosition;
    private Vector2 lastPosition;
    private GameManager gameManager;

    /// <summary>
    /// Минимальное расстояние для срабатывания события свайпа
    /// </summary>
    public float dragDistance;

    /// <summary>
    /// currentValue holds the digits entered so far. validValue must contain only digits, because
    /// single characters of it are passed to int.Parse below.
    /// </summary>
    public string currentValue;
    public string validValue;

    /// <summary>
    /// value holds the digit of the last recognised swipe before it is appended as text.
    /// </summary>
    private int value;

    public RoomController controller;
    public Animator animator;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void PlayAnimation()
    {
        // The hint only plays while the door is closed and before any digit has been entered.
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed && currentValue == string.Empty)
        {
            animator.enabled = true;
            animator.Play("Hint1");
        }
    }

    public void StopAnimation()
    {
        gameObject.collider.enabled = true;
        animator.enabled = false;
    }

    void Update()
    {
        // Touches are handled only while room 43 is the active room.
        if (gameManager.GetActiveRoomId() == 43)
        {
            if (gameManager.GetDoorState() == (int) DoorState.IsOpened)
            {
                Debug.Log("End Animation");
                // Once the door is open, the hint object and its animator are switched off so the
                // swipe code no longer runs in later frames.
                gameObject.SetActive(false);
                animator.enabled = false;
                this.enabled = false;
            }

            // Every touch in the frame is processed, and all of them share the same prePosition
            // and lastPosition.
            foreach (var touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    this.prePosition = touch.position;
                    this.lastPosition = touch.position;
                }
                if (touch.phase == TouchPhase.Moved)
                {
                    this.lastPosition = touch.position;
                }
                if (touch.phase == TouchPhase.Ended)
                {
                    // A touch counts as a swipe only if it moved more than dragDistance on at
                    // least one axis. The larger axis then decides the direction. For example,
                    // with dragDistance 50, a move of (30, 80) is a vertical swipe.
                    if (Mathf.Abs(lastPosition.x - prePosition.x) > dragDistance || Mathf.Abs(lastPosition.y - prePosition.y) > dragDistance)
                    { //It's a drag
                      //check if the drag is vertical or horizontal
                        if (Mathf.Abs(lastPosition.x - prePosition.x) > Mathf.Abs(lastPosition.y - prePosition.y))
                        {   //If the horizontal movement is greater than the vertical movement...
                            if (lastPosition.x > prePosition.x)  //If the movement was to the right)
                            {   //Right swipe
                                value = 4;
                                AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
                                currentValue += value;
                            }
                            else
                            {   //Left swipe
                                value = 2;
                                AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
                                currentValue += value;
                            }
                        }
                        else
                        {   //the vertical movement is greater than the horizontal movement
                            if (lastPosition.y > prePosition.y) //If the movement was up
                            {   //Up swipe
                                value = 3;
                                AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
                                currentValue += value;
                            }
                            else
                            {   //Down swipe
                                value = 1;
                                AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
                                currentValue += value;
                            }
                        }
                    }
                }

                // These checks run for every touch in every frame, not only when a swipe ends.
                // With validValue "3142" and currentValue "31", a right swipe gives "314", which
                // passes as a prefix. A left swipe instead gives "312", which fails and clears the
                // entry.
                if (currentValue.Length > validValue.Length)
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
                    currentValue = string.Empty;
                    controller.tutorialAnimator.SetInteger("State", 1);
                }
                else if (!validValue.Substring(0, currentValue.Length).Equals(currentValue))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
                    currentValue = string.Empty;
                    controller.tutorialAnimator.SetInteger("State", 1);
                }
                else if (validValue.Equals(currentValue))
                {
                    controller.tutorialAnimator.SetInteger("State", 0);
                    AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
                    controller.OpenDoor();

                    this.enabled = false;
                    gameObject.SetActive(false);
                    if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 44)
                        PlayerPrefs.SetInt("LastOpenedRoomID", 44);

                    PlayerPrefs.SetInt("Room044State", 1);
                    PlayerPrefs.Save();
                    return;
                }

                // Shows the next expected digit. With validValue "3142" and currentValue "31",
                // Substring(2, 1) is "4", so State becomes 4. After a reset currentValue is empty,
                // so this replaces the State 1 set above with the first digit.
                controller.tutorialAnimator.SetInteger("State",
                    int.Parse(validValue.Substring(currentValue.Length, 1)));
            }
        }
    }
}
