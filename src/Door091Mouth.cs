/*
 * Lets the player drag a mouth shut. Pressing attaches UpdateBtnPosition to the tk2d input update
 * with an angle offset, and each update turns the touch into a z rotation. Once the angle reaches
 * 20 degrees or less, the drag ends and the mouth rotates to 0. Only after that rotation does the
 * key become clickable, with a beep and tutorial state 2.
 */
using UnityEngine;

public class Door091Mouth : tk2dUIBaseItemControl {

    public tk2dUIManager uiManager;
    /// <summary>
    /// The difference between the mouth's angles and the touch-derived value at press time, so
    /// dragging continues from the current rotation instead of jumping.
    /// </summary>
    private Vector3 offset = Vector3.zero;
    /// <summary>
    /// Tracks whether UpdateBtnPosition is attached to OnInputUpdate, so it is added and removed at
    /// most once.
    /// </summary>
    private bool isBtnActive = false;
    private GameManager gameManager;
    public RoomController controller;
    bool isUsed = false;
    public GameObject key;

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

        // If the component is disabled mid-drag, the input handler is removed, provided the UI
        // manager instance exists.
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
        // Only z follows the touch; x and y stay as they are.
        newPos.y = transform.eulerAngles.y;
        newPos.x = transform.eulerAngles.x;
        transform.eulerAngles = newPos;

        // Holds the mouth at 46 degrees at most, so it cannot be turned the wrong way round.
        if (uiItem.transform.eulerAngles.z > 46 || uiItem.transform.eulerAngles.z < 0)
        {
            uiItem.transform.eulerAngles = new Vector3(0, 0, 46);
        }
        else
        {
            // Reaching 20 degrees or less finishes the puzzle. The collider goes off and the drag
            // is released before the close animation starts, so further input cannot move the
            // mouth.
            if (uiItem.transform.eulerAngles.z <= 20)
            {
                collider.enabled = false;
                ButtonRelease();
                controller.tutorialAnimator.SetInteger("State", 0);
                // Closes to 0 over half a second; the key is enabled only when that rotation
                // completes.
                LeanTween.rotateZ(gameObject, 0, 0.5f).setOnComplete(() =>
                    {
                        key.collider.enabled = true;
                        AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
                        controller.tutorialAnimator.SetInteger("State", 2);
                    });
            }
        }
    }

    Vector3 CalculateNewPos()
    {
        Vector3 screenPos = uiItem.Touch.position;
        Camera screenSpaceCamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);

        // Passes the touch coordinates to ScreenToWorldPoint as z, x, y, halves the result and
        // adds offset. UpdateBtnPosition uses only its z.
        Vector3 newPos = screenSpaceCamera.ScreenToWorldPoint(new Vector3(screenPos.z, screenPos.x, screenPos.y)) / 2;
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
        // The offset is reset before sampling, so the new offset is measured against the raw touch
        // value.
        offset = Vector3.zero;
        Vector3 newPos = CalculateNewPos();
        offset = transform.eulerAngles - newPos;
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
