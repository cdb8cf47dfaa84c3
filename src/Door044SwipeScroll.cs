/*
 * Lets the player drag this object vertically. A press subscribes UpdateBtnPosition to
 * tk2dUIManager's OnInputUpdate, and each update moves the object's y to follow the touch while
 * keeping x and z. The position is capped at local y 1.4. Once local y falls to 1.3 or below, the
 * scroll sprite changes to "OpenScroll", the button colliders are enabled, tutorial State ends at
 * 2, and the component disables itself. Releasing the press or disabling the component removes the
 * subscription.
 */
using UnityEngine;

/// <summary>
/// Перемещение bar'a(перетягивание свитка)
/// </summary>
public class Door044SwipeScroll : tk2dUIBaseItemControl {
    #region перемещение бара

    #region Handling Dragging

    /// <summary>
    /// UIManager
    /// </summary>
    public tk2dUIManager uiManager;
    /// <summary>
    /// isBtnActive records whether UpdateBtnPosition is subscribed. It makes sure the handler is
    /// added only once and removed only if it was added.
    /// </summary>
    bool isBtnActive = false;
    private GameManager gameManager;

    public RoomController controller;

    /// <summary>
    /// isBusy ensures the completion step runs only once.
    /// </summary>
    private bool isBusy;

    public GameObject scroll;

    Vector3 offset = Vector3.zero;
    /// <summary>
    /// Наличие кнопок на сцене
    /// </summary>
    public GameObject[] buttons;
    #endregion

    #endregion

    Vector3 tmpTree = Vector3.zero;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    #region необходимые правки

    /// <summary>
    /// Listeners are attached in OnEnable and detached in OnDisable. Because of this, setting
    /// enabled to false on completion also detaches them.
    /// </summary>
    void OnEnable()
    {
        // Attach listeners to our events
        if (uiItem)
        {
            uiItem.OnDown += ButtonDown;
            uiItem.OnRelease += ButtonRelease;
        }
    }

    void OnDisable()
    {
        // Remove listeners
        if (uiItem)
        {
            uiItem.OnDown -= ButtonDown;
            uiItem.OnRelease -= ButtonRelease;
        }

        if (isBtnActive == true)
        {
            // The unsubscription is guarded by Instance__NoCreate so it only reaches the manager
            // when one already exists.
            if (tk2dUIManager.Instance__NoCreate != null)
            {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }
            isBtnActive = false;
        }
    }

    void UpdateBtnPosition()
    {
        Vector3 v = CalculateNewPos();
        // Only the y coordinate follows the touch, which keeps the drag vertical.
        v.x = transform.position.x;
        v.z = transform.position.z;
        transform.position = v;

        // A local y above 1.4 snaps the object back to (-1.85, 1.4, -2), fixing its x and z as
        // well.
        if (uiItem.transform.localPosition.y > 1.4f)
            uiItem.transform.localPosition = new Vector3(-1.85f, 1.4f, -2f);


        // Dragging 0.1 below the cap completes the scroll. isBusy stops a second completion within
        // the same drag.
        if (uiItem.transform.localPosition.y <= 1.3f && !isBusy)
        {

            isBusy = true;
            // State is set to 0 and then to 2 within the same call, so 2 is the value that
            // remains.
            controller.tutorialAnimator.SetInteger("State", 0);
            AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
            scroll.GetComponent<tk2dSprite>().SetSprite("OpenScroll");
            foreach (var item in buttons)
            {
                item.collider.enabled = true;
            }
            controller.tutorialAnimator.SetInteger("State", 2);
            // Disabling runs OnDisable, which unsubscribes from OnInputUpdate and the uiItem
            // events.
            this.enabled = false;
        }

    }


    Vector3 CalculateNewPos()
    {
        Vector2 screenPos = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The depth passed in is the object's distance from the camera along z, so the screen
        // point is projected onto the object's plane.
        Vector3 worldPos = cam.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, transform.position.z - cam.transform.position.z));
        worldPos.z = transform.position.z;
        // offset the click point
        worldPos += offset;
        return worldPos;
    }

    public void ButtonDown()
    {
        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }
        isBtnActive = true;
        // offset is zeroed first so v is the raw touch point. offset then becomes object minus
        // touch, which keeps the grab point steady. Example: object at y 2.0 and touch at y 1.8
        // give an offset of 0.2.
        offset = Vector3.zero;
        Vector3 v = CalculateNewPos();
        offset = transform.position - v;
    }

    public void ButtonRelease()
    {
        if (isBtnActive == true)
        {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }
        isBtnActive = false;
    }

    #endregion

}
