/*
 * Lets the player drag this object sideways with a finger through tk2d UI input, using the same
 * press, per-input update and release wiring as the other drag controls. It cannot move right of
 * local x -1.34. Pulling it to -1.4 or further left tips it over with a one-second rotation, then
 * enables the pick's collider and advances the tutorial.
 */
using UnityEngine;

public class Door041Plank : tk2dUIBaseItemControl {

    public tk2dUIManager uiManager;

    private bool isBtnActive = false;
    private Vector3 offset = Vector3.zero;

    private GameManager gameManager;
    public RoomController controller;

    private Vector3 tmpTree = Vector3.zero;

    private bool isBusy;
    public GameObject pick;

    // Use this for initialization
    void Start()
    {
        // Обращение к менеджеру игры 
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    private void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnDown += ButtonDown;
            uiItem.OnRelease += ButtonRelease;
        }
    }

    private void OnDisable()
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

    private void UpdateBtnPosition()
    {
        Vector3 newPos = CalculateNewPos();
        // Only x follows the finger; y and z are held.
        newPos.y = transform.position.y;
        newPos.z = transform.position.z;

        transform.position = newPos;

        // Any position right of -1.34 snaps back to (-1.34, -2.57, -3), so the item can only be
        // pulled left. Reaching the trigger at -1.4 takes about 0.06 units of drag.
        if (uiItem.transform.localPosition.x > -1.34f)
        {
            uiItem.transform.localPosition = new Vector3(-1.34f, -2.57f, -3);
        }

        if (uiItem.transform.localPosition.x <= -1.4)
        {
            controller.tutorialAnimator.SetInteger("State", 0);

            AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
            LeanTween.rotateZ(gameObject, 150, 1f).setOnComplete(() =>
            {
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                // The pick becomes clickable only after the 150 degree rotation ends, a full
                // second after the trigger.
                pick.collider.enabled = true;
                controller.tutorialAnimator.SetInteger("State", 3);
            });

            // Disabling runs OnDisable, which unsubscribes the drag handlers, so the item stays
            // where it is while it rotates.
            this.enabled = false;
        }
    }

    private Vector3 CalculateNewPos()
    {
        Vector2 touchPos = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        Vector3 newPos = cam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - cam.transform.position.z));
        newPos.z = transform.position.z;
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
    }
}
