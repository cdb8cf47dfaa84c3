/*
 * Lets the player drag this object vertically with a finger through tk2d UI input, using the same
 * press, per-input update and release wiring as the other drag controls. Dragging up is capped at
 * local y 0.55. Every move that does not pull it down to 0.5 or below gives a short wiggle with a
 * beep. Pulling it down far enough drops it out of view, tilts it, and makes the tap clickable and
 * the object itself pickable.
 */
using UnityEngine;

public class Door040Rag : tk2dUIBaseItemControl {

    public tk2dUIManager uiManager;

    private bool isBtnActive = false;
    private Vector3 offset = Vector3.zero;

    private GameManager gameManager;
    public RoomController controller;

    private Vector3 tmpTree = Vector3.zero;

    private bool isBusy;
    public GameObject tap;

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
        // Only y follows the finger; x and z are held, so the drag runs straight up and down.
        newPos.x = transform.position.x;
        newPos.z = transform.position.z;

        transform.position = newPos;

        // Caps the height by snapping to (1.35, 0.55, 0). From that cap the player must pull down
        // 0.05 units to reach the 0.5 trigger.
        if (uiItem.transform.localPosition.y > 0.55f)
        {
            uiItem.transform.localPosition = new Vector3(1.35f, 0.55f, 0f);
        }

        if (uiItem.transform.localPosition.y <= 0.5)
        {
            controller.tutorialAnimator.SetInteger("State", 0);

            // The tap collider and the PickedItem component are enabled only when the half-second
            // drop to local y -2 ends. The -105 degree tilt below runs alongside it.
            LeanTween.moveLocalY(uiItem.gameObject, -2, 0.5f).setOnComplete(() =>
            {
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                tap.collider.enabled = true;
                gameObject.GetComponent<PickedItem>().enabled = true;

                controller.tutorialAnimator.SetInteger("State", 3);
            });

            LeanTween.rotateZ(gameObject, -105, 0.5f);

            this.enabled = false;
        }
        else
        {
            // Any update that does not finish the drag gives a wiggle, so dragging around above
            // the trigger keeps giving feedback.
            TouchRag();        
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

    /// <summary>
    /// isBusy blocks a new wiggle until the previous one has gone to 2 degrees and back, about 0.4
    /// seconds in all, so wiggles never overlap and beeps are spaced out.
    /// </summary>
    private void TouchRag()
    {
        if (!isBusy)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);

            isBusy = true;

            LeanTween.rotateZ(gameObject, 2, 0.2f).setOnComplete(() =>
            {
                LeanTween.rotateZ(gameObject, 0f, 0.2f).setOnComplete(() =>
                {
                    isBusy = false;                    
                });
            });
        }
    }
}
