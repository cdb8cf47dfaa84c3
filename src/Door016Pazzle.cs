/*
 * Makes a tk2d UI item draggable and snaps it into a target slot. Pressing subscribes
 * UpdateBtnPosition to the UI manager's per-frame input update and records the grab offset, so the
 * piece follows the touch while it is held. Releasing unsubscribes, clamps the piece to the -3..3
 * local square and checks the drop point. If the piece ends within 0.5 units of place, it is
 * locked at endPosition and the door opens through the Door016Controller.
 */
using UnityEngine;

public class Door016Pazzle : tk2dUIBaseItemControl
{
    public tk2dUIManager uiManager;
    /// <summary>
    /// Tracks whether UpdateBtnPosition is subscribed, so it is added and removed only once per
    /// drag.
    /// </summary>
    bool isBtnActive = false;
    GameManager gameManager;
    /// <summary>
    /// Last local coordinates recorded while dragging. On release they supply the other axis when
    /// one axis is clamped.
    /// </summary>
    float befforePositionY;
    float befforePositionX;
    public GameObject place;
    public Vector3 endPosition;
    public Door016Controller controller;

    Vector3 offset = Vector3.zero;
    Vector3 tmpTree = Vector3.zero;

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
        // If the item is disabled mid-drag, the input subscription is dropped, and only when a
        // manager already exists.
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
        Vector3 newTPos = CalculateNewPos();
        newTPos.z = this.transform.position.z;
        transform.position = newTPos;
        befforePositionY = uiItem.transform.localPosition.y;
        befforePositionX = uiItem.transform.localPosition.x;
    }

    Vector3 CalculateNewPos()
    {
        Vector2 screenPos = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The depth is the distance from the camera to the piece's plane, so the touch point lands
        // at the piece's z.
        Vector3 newPos = cam.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y,
            transform.position.z - cam.transform.position.z));
        newPos.z = transform.position.z;   // always constrain target to the plane of the button
        newPos += offset;
        return newPos;
    }

    public void ButtonDown()
    {
        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }
        isBtnActive = true;

        // Offset is zeroed first so CalculateNewPos returns the raw touch point. The difference
        // keeps the piece from jumping under the finger: a piece at (1,0) grabbed at (1.2,0) gives
        // an offset of (-0.2,0).
        offset = Vector3.zero;
        Vector3 newPos = CalculateNewPos();
        offset = transform.position - newPos;
    }

    public void ButtonRelease()
    {
        if (isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }
        isBtnActive = false;

        // Only one axis is corrected per release, x before y, and z is set to -1. A drop at (4,5)
        // becomes (3,5), with y taken from the last dragged position.
        if (uiItem.transform.localPosition.x < -3)
        {
            uiItem.transform.localPosition = new Vector3(-3, befforePositionY, -1);
        }
        else
            if (uiItem.transform.localPosition.x > 3)
            {
                uiItem.transform.localPosition = new Vector3(3, befforePositionY, -1);

            }
            else
                if (uiItem.transform.localPosition.y < -3)
                {
                    uiItem.transform.localPosition = new Vector3(befforePositionX, -3, -1);
                }
                else
                    if (uiItem.transform.localPosition.y > 3)
                    {
                        uiItem.transform.localPosition = new Vector3(befforePositionX, 3, -1);

                    }

        // The snap test measures x/y distance only, because the Vector2 conversion drops z. On
        // success the piece is fixed, this script and the slot are disabled, and the door opens.
        if (Vector2.Distance(uiItem.transform.localPosition, place.transform.localPosition) <= 0.5f)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);

            uiItem.transform.localPosition = endPosition;
            this.enabled = false;
            place.SetActive(false);
            controller.OpenDoor();
        }
    }
}
