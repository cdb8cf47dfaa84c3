/*
 * OpenBox uses the "Key" item to switch the box to its open sprite and show boxPart and
 * fragmentOnBox. Update, once isActive is set and room 46 is active, measures the angle between
 * the acceleration recorded in Start and the current one. Tilting by more than 25 degrees for over
 * 1.5 s slides this object to local x -1.7. It then becomes clickable with State 9, and this
 * happens only once.
 */
using UnityEngine;

public class Door046KeyForBox : MonoBehaviour
{
    private GameManager gameManager;
    private float elapsedTime;
    private float elapsedResetTime;

    public RoomController roomController;

    public bool isActive;
    private bool isUsed;

    #region Shake Test
    private Vector3 currentAcceleration = Vector3.zero;
    public GameObject box, boxPart, fragmentOnBox;

    /// <summary>
    /// The time is in seconds of accumulated tilt, counted in Update with Time.deltaTime.
    /// </summary>
    float timeToShake = 1.5f; //The amount of time we have to be shaking for to fire the event
    #endregion

    void Start()
    {
        // The baseline acceleration is captured only once, in Start, so every angle is measured
        // from the device's pose at that moment.
        currentAcceleration = Input.acceleration;
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenBox()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem currentItem = gameManager.GetInventoryController().GetActiveItem();
            if (currentItem != null && currentItem.gameObject.name.Equals("Key"))
            {
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                box.GetComponent<tk2dSprite>().SetSprite("OpenBox");
                boxPart.SetActive(true);
                fragmentOnBox.SetActive(true);
            }
        }
    }

    void Update()
    {
        if (isActive && gameManager.GetActiveRoomId() == 46)
        {

            float angleChange = 0f;
            if (!currentAcceleration.Equals(Input.acceleration))
            {
                // Vector3.Angle gives the angle in degrees between the baseline and the current
                // acceleration. It stays at 0 while the reading is unchanged.
                angleChange = Vector3.Angle(currentAcceleration, Input.acceleration);
            }

            // Example: held more than 25 degrees away from the baseline at 30 fps, elapsedTime
            // passes 1.5 after about 46 frames.
            if (angleChange > 25f)
            {
                elapsedResetTime = 0;
                elapsedTime += Time.deltaTime;

                if (elapsedTime > timeToShake && !isUsed)
                {
                    // isUsed ensures the slide-out tween starts only once.
                    isUsed = true;

                    AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);

                    LeanTween.moveLocalX(gameObject, -1.7f, 0.5f).setOnComplete(() =>
                    {
                        gameObject.collider.enabled = true;
                        roomController.tutorialAnimator.SetInteger("State", 9);
                    });

                    
                }
            }
            else
            {
                // Dips below 25 degrees shorter than 0.5 s keep the accumulated time. A longer dip
                // clears both timers and restarts the count.
                elapsedResetTime += Time.deltaTime;
                if (elapsedResetTime > 0.5f)
                {
                    elapsedTime = 0;
                    elapsedResetTime = 0;
                }
            }
        }

    }

}
