/*
 * Lets the player drag this object sideways with a finger through tk2d UI input. OnEnable hooks
 * the press and release events; a press subscribes UpdateBtnPosition to the manager's per-input
 * update, and a release or OnDisable removes it. While subscribed, the object follows the touch on
 * x only, and moving it far enough right ends the puzzle. At that point it slides into place,
 * enables the light bulb's collider and switches the tutorial state.
 */
using UnityEngine;

public class Door039DrugBox : tk2dUIBaseItemControl {
	public tk2dUIManager uiManager;

	private bool isBtnActive = false;
	private Vector3 offset = Vector3.zero;
	
	private GameManager gameManager;
    public RoomController controller;
    public GameObject lightBulb;

	private Vector3 tmpTree = Vector3.zero;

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

        // If the component is disabled in the middle of a drag, the per-input handler is removed
        // here. Instance__NoCreate is checked before Instance is used.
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
        // Only x follows the finger; y and z stay where they are, so the drag runs along one
        // horizontal line.
        newPos.y = transform.position.y;
		newPos.z = transform.position.z;

        transform.position = newPos;

        // Stops the item going left of local x -1 by snapping it back to (-1, -2.2, 0) on any
        // frame it passes that limit.
        if (uiItem.transform.localPosition.x < -1) 
		{
			uiItem.transform.localPosition = new Vector3 (-1f, -2.2f, 0f);
		}

        // The finish test uses world x, unlike the local-x limit above. Once it passes, the tween
        // settles the item at local x 0, and the bulb is enabled only after the half-second slide.
        if (uiItem.transform.position.x >= -0.8)
        {
            controller.tutorialAnimator.SetInteger("State", 0);

            LeanTween.moveLocalX(uiItem.gameObject, 0, 0.5f).setOnComplete(() =>
            {
                AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
                lightBulb.collider.enabled = true;

                controller.tutorialAnimator.SetInteger("State", 2);
            });

            gameObject.collider.enabled = false;

            // Disabling runs OnDisable, which drops the input hooks, so later touches no longer
            // move the item.
            this.enabled = false;
        }
    }

    private Vector3 CalculateNewPos()
    {
        Vector2 touchPos = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The z passed in is the distance from the camera to the object, so the touch is projected
        // to the object's own depth before the drag offset is added.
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

        // Offset is zeroed first so CalculateNewPos returns the bare touch point. For example,
        // with the object at x -2 and the touch at x -1.5, the offset is -0.5, and the object
        // keeps that gap instead of jumping under the finger.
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
