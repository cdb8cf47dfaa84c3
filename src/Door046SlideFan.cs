using UnityEngine;

// Slide the fan to the left

public class Door046SlideFan : tk2dUIBaseItemControl
{
	/// <summary>
	/// Slider for the fan: a press starts tracking, dragging moves it along x only, and passing the
	/// left threshold plays the slide-out once and frees the fragment behind it.
	/// </summary>
	public tk2dUIManager uiManager;

    // Btn variables
    private bool isBtnActive;
    private GameManager gameManager;
    public RoomController controller;
    private bool isBusy = false;

    // Inner parts of fan
    public GameObject fragmentOutFan;

    // Not allow use twice
    private bool isUsed = false;

    private Vector3 offset = Vector3.zero;
    private Vector3 tmpTree = Vector3.zero;

    /// <summary>
    /// Requires an object tagged GameManager in the scene; otherwise this throws.
    /// </summary>
    void Start() {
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
	
    /// <summary>
    /// Unhooks the per-input callback if the object is disabled mid-drag, so a disabled slider is
    /// never moved by the input loop.
    /// </summary>
    void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnDown -= ButtonDown;
            uiItem.OnRelease -= ButtonRelease;
        }

        if (isBtnActive)
        {
            if (tk2dUIManager.Instance__NoCreate != null)
            {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }
            isBtnActive = false;
        }
    }

    // Handle position update using the invoked event
    private void UpdateBtnPosition()
    {
        Vector3 newPos = CalculateNewPos();
        newPos.y = transform.position.y;
        newPos.z = transform.position.z;

        transform.position = newPos;

        // The fan cannot be dragged right of -1.5 local x; going past snaps it back to that
        // resting position.
        if (uiItem.transform.localPosition.x > -1.5f)
        {
            uiItem.transform.localPosition = new Vector3(-1.5f, -1.7f, -2);
        }

        // Reaching -1.7 local x or further counts as solved, and isUsed makes sure the slide-out
        // runs only once even while the drag continues.
        if (uiItem.transform.localPosition.x <= -1.7f && !isUsed)
        {
            isUsed = true;
            controller.tutorialAnimator.SetInteger("State", 0);
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);

            LeanTween.moveLocalX(gameObject, -3, 1f).setOnComplete(() => {
                fragmentOutFan.collider.enabled = true;

                controller.tutorialAnimator.SetInteger("State", 7);
                AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
                gameObject.SetActive(false);
            });

            // Disabling the component keeps later drag updates from repositioning the fan while
            // the tween carries it to -3.
            this.enabled = false;
        }
    }
    // Returns the dragged position of btn
    Vector3 CalculateNewPos()
    {
        Vector2 pos = uiItem.Touch.position; // get raw screen position from the touch object
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The depth passed is the distance from the camera to the fan, so the unprojected point
        // lies on the fan's own plane.
        Vector3 worldPos = cam.ScreenToWorldPoint(new Vector3(pos.x, pos.y,
            transform.position.z - cam.transform.position.z) // ignore depth
        );

        // lock z
        worldPos.z = transform.position.z;
        // apply offset
        worldPos += offset;
		
        return worldPos;
    }
    // On btn clicked, register a callback to the event fired if the button is moved while pressed down
    public void ButtonDown()
    {
        if (!isBtnActive)
        {
            // The guard keeps a second press from adding the same handler twice, which would run
            // the update twice per frame.
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }
        isBtnActive = true;
		
        // reset offset in case previous value was out of bounds
        offset = Vector3.zero;

        // get a reference to the raw position of touch
        Vector3 newPos = CalculateNewPos();
        // Stores the grab point relative to the fan's position so the fan does not jump to the
        // touch; e.g. fan at x=-1.5, touch at x=-1.2 gives offset -0.3.
        offset = transform.position - newPos; // determine how far the touch is from the button
    }
	
    public void ButtonRelease()
    {
        if (isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }
        isBtnActive = false;
    }
}
