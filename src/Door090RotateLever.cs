/*
 * Lets the player crank a lever by dragging. On press it subscribes to the tk2d input update and
 * stores an angle offset; each update turns the touch position into a z rotation. The lever is
 * held at 250 degrees or more, and reaching 290 counts as one pull. Each pull splashes water,
 * springs the lever back to 250 and fills the water bucket by a step. Once i moves past 2, the
 * bucket is full, the bucket item becomes pickable and this component disables itself.
 */
using UnityEngine;

public class Door090RotateLever : tk2dUIBaseItemControl {

    public tk2dUIManager uiManager;
    /// <summary>
    /// The difference between the lever's angles and the touch-derived value at press time. It is
    /// added back on each update so the lever does not jump to the finger.
    /// </summary>
    private Vector3 offset = Vector3.zero;
    /// <summary>
    /// True while UpdateBtnPosition is attached to OnInputUpdate; this keeps the handler from being
    /// added twice or removed when it was never added.
    /// </summary>
    private bool isBtnActive = false;
    private GameManager gameManager;
    public RoomController controller;
    bool isUsed = false;
    public GameObject water;
    public GameObject waterBucket;
    public GameObject bucket;
    /// <summary>
    /// Counts completed pulls: 1 and 2 fill the water bucket to alpha 0.35 and 0.7, and any other
    /// value fills it fully.
    /// </summary>
    public int i;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnDown += ButtonDown;
            uiItem.OnRelease += ButtonRelease;
        }
    }

    void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnDown -= ButtonDown;
            uiItem.OnRelease -= ButtonRelease;
        }

        // If the component is disabled mid-drag, the input handler is removed. Instance__NoCreate
        // is checked for null before Instance is used.
        if (isBtnActive)
        {
            if (tk2dUIManager.Instance__NoCreate != null)
            {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }
            isBtnActive = false;
        }
    }

    void UpdateBtnPosition()
    {
        Vector3 newPos = CalculateNewPos();
        // Only z comes from the touch; x and y keep the current rotation.
        newPos.y = transform.eulerAngles.y;
        newPos.x = transform.eulerAngles.x;
        transform.eulerAngles = newPos;

        // Readings under 250 are set back to 250, so the lever cannot turn below its rest angle.
        if(uiItem.transform.eulerAngles.z < 250)
        {
            uiItem.transform.eulerAngles = new Vector3(0, 0, 250);
        }
        else
        {
            // At 290 or more, the collider goes off, a sound plays and the drag ends through
            // ButtonRelease. The water then fades in over 0.3 seconds and out over 0.2 seconds.
            if(uiItem.transform.eulerAngles.z >= 290)
            {
                collider.enabled = false;
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndSnake, Vector3.zero);
                ButtonRelease();
                LeanTween.alpha(water, 1, 0.3f).setOnComplete(() =>
                    {
                        LeanTween.alpha(water, 0, 0.2f) ;
                        // The count goes up only when the splash fade-in ends, so each pull adds
                        // one step.
                        i++;
                        if (i == 1)
                        {
                            LeanTween.alpha(waterBucket, 0.35f, 0.2f).setOnComplete(() =>
                                {
                                    controller.tutorialAnimator.SetInteger("State", 7);
                                });
                        }
                        else if (i == 2)
                        {
                            LeanTween.alpha(waterBucket, 0.7f, 0.2f).setOnComplete(() =>
                               {
                                   controller.tutorialAnimator.SetInteger("State", 7);
                               });
                        }
                        else
                        {
                            LeanTween.alpha(waterBucket, 1, 0.2f).setOnComplete(() =>
                                {
                                    controller.tutorialAnimator.SetInteger("State", 4);
                                });
                            // Final fill: the lever's collider is turned off, the bucket gets its
                            // collider and PickedItem enabled, and this component disables itself,
                            // which runs OnDisable.
                            collider.enabled = false;
                            bucket.collider.enabled = true;
                            bucket.GetComponent<PickedItem>().enabled = true;
                            enabled = false;
                        }
                    });
                // Rotates the lever back to 250 degrees over 0.5 seconds, alongside the water
                // fade, and turns its collider back on when done.
                LeanTween.rotateZ(uiItem.gameObject, 250, 0.5f).setOnComplete(() =>
                    {
                        collider.enabled = true;
                    });
            }
        }
    }

    Vector3 CalculateNewPos()
    {
        Vector3 screenPos = uiItem.Touch.position;
        Camera screenSpaceCamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);

        // Passes the touch coordinates to ScreenToWorldPoint in the order z, x, y, then negates
        // the result, divides it by 3 and adds offset. UpdateBtnPosition keeps only the z of this
        // value.
        Vector3 newPos = -screenSpaceCamera.ScreenToWorldPoint(new Vector3(screenPos.z, screenPos.x, screenPos.y)) / 3;
        newPos += offset;
        
        return newPos;
    }

    public void ButtonDown()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }
        isBtnActive = true;
        // offset is cleared first so CalculateNewPos returns the raw touch value. The new offset
        // then makes the first update reproduce the current rotation.
        offset = Vector3.zero;
        Vector3 newPos = CalculateNewPos();
        offset = transform.eulerAngles - newPos;
    }

    public void ButtonRelease()
    {
        // Removes the handler only if it was added; this method is also called by
        // UpdateBtnPosition when a pull completes.
        if (isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }
        isBtnActive = false;
    }
}
