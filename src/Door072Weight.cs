/*
 * Lets the player drag a weight up and down a vertical line with a finger, and each pull to the
 * bottom counts as one wind of a clock. ButtonDown subscribes UpdateBtnPosition to the UI
 * manager's per-input update and records where the finger grabbed the weight. ButtonRelease and
 * OnDisable remove that subscription, and isBtnActive keeps it from being added twice. Each full
 * pull spins the minute arrow, moves the hour arrow one step through Switches and tweens the
 * weight back up. When the weight is back up, ShowBird swings the key out for a moment and Wait
 * pulls it back. Update mirrors the weight's height onto weight2 every frame.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class Door072Weight : tk2dUIBaseItemControl
{
    #region Fields
    public tk2dUIManager uiManager;
    bool isBtnActive = false;
	private GameManager gameManager;
	public RoomController controller;
    public GameObject weight2;
    public GameObject minArrow;
    public GameObject hourArrow;
    public GameObject bird;
    public GameObject keyWrapper;
    public GameObject key;
    private float posWeight;
	/// <summary>
	/// Number of completed pulls. Values 1 to 11 choose the hour-arrow angle in Switches, and the
	/// twelfth pull resets it to 0.
	/// </summary>
	public int switches; 
    /// <summary>
    /// Gap between the weight and the finger's world point at touch-down. CalculateNewPos adds it
    /// so the weight does not jump to the finger.
    /// </summary>
    private Vector3 offset = Vector3.zero; 
    private Vector3 tmpTree = Vector3.zero;
    #endregion

    // Use this for initialization
    void Start ()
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
		
		// Make sure we don't accidentally hook in twice
		if (isBtnActive) 
		{
			if (tk2dUIManager.Instance__NoCreate != null) 
			{
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			isBtnActive = false;
		}
	}

    /// <summary>
    /// Runs on every input update while a drag is active. Only the y of the finger position is
    /// used; x and z stay put, so the weight slides on a vertical line.
    /// </summary>
    void UpdateBtnPosition()
    {
        Vector3 newPos = CalculateNewPos();
        newPos.x = transform.position.x;
        newPos.z = transform.position.z;
        transform.position = newPos;

        if (uiItem.transform.localPosition.y > 0.5f)
        {
            uiItem.transform.localPosition = new Vector3(-0.07f, 0.5f, 0f);
        }

        // Reaching the bottom ends the drag. ButtonRelease unsubscribes, the collider goes off so
        // no new drag can start, and the weight is pinned at -0.5 before a 4-second tween lifts it
        // to 0.5. ShowBird runs only after that lift completes.
        if (uiItem.transform.localPosition.y < -0.5f)
        {
            controller.tutorialAnimator.SetInteger("State", 0);
            ButtonRelease();
            collider.enabled = false;
            uiItem.transform.localPosition = new Vector3(-0.07f, -0.5f, 0f);

            // Two 2-second tweens, to 180 and then 360 degrees, make one full minute-arrow turn
            // per pull.
            LeanTween.rotateZ(minArrow, 180f, 2f).setOnComplete(()=>
            {
                LeanTween.rotateZ(minArrow, 360f, 2f);
            });

            Switches();

            LeanTween.moveLocalY(gameObject, 0.5f, 4f).setOnComplete(()=>
            {
                ShowBird();
            });
            AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
        }
    }

    /// <summary>
    /// Projects the touch into world space from the UI camera at the weight's depth, then adds
    /// offset. ButtonDown zeroes offset first, so there this returns the raw finger point.
    /// </summary>
    Vector3 CalculateNewPos()
    {
        Vector2 screenPos = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        Vector3 pos = cam.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, transform.position.z - cam.transform.position.z));
        pos.z = transform.position.z; // button shouldn't move in z
        pos += offset;
        return pos;
    }

	public void ButtonDown()
	{
		// Subscribing only when not yet active keeps UpdateBtnPosition from running twice per
		// input update.
		if (!isBtnActive) 
		{
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		isBtnActive = true;
		
		// Work out offset between button and finger point
		offset = Vector3.zero;
        // Offset must already be zero here, or the old offset would be folded into the new one.
        Vector3 worldPos = CalculateNewPos();
		offset = transform.position - worldPos;
        AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
	}
	
	public void ButtonRelease()
	{
		if (isBtnActive) 
		{
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		isBtnActive = false;
	}

    void Update()
    {
        // weight2 always sits mirrored at x 0.07. For example, this weight at local y 0.3 puts
        // weight2 at -0.3.
        posWeight = transform.localPosition.y;

        if (transform.localPosition.y > 0)
        {
            weight2.transform.localPosition = new Vector3(0.07f, -posWeight, 0f);
        }
        else if (transform.localPosition.y == 0f)
        {
            weight2.transform.localPosition = new Vector3(0.07f, 0f, 0f);
        }
        else
        {
            weight2.transform.localPosition = new Vector3(0.07f, -posWeight, 0f);
        }

        // After something scales the key above 1 on y, its collider is re-enabled every frame.
        if (key.transform.localScale.y > 1f)
        {
            key.collider.enabled = true;
        }
    }

	/// <summary>
	/// Advances the pull count and tweens the hour arrow over 4 seconds to a fixed angle for that
	/// count; the third pull, for example, goes to -90 degrees. The twelfth pull resets the count
	/// to 0 and returns the arrow to 0, so the cycle repeats. Counts above 12 match no case and
	/// leave the arrow as it is.
	/// </summary>
	private void Switches()
	{
		switches++;

		switch (switches)
		{
		case 1: 
			LeanTween.rotateZ(hourArrow, -20f, 4f); 
			break;
		case 2: 
			LeanTween.rotateZ(hourArrow, -50f, 4f); 
			break;
		case 3: 
			LeanTween.rotateZ(hourArrow, -90f, 4f); 
			break;
		case 4: 
			LeanTween.rotateZ(hourArrow, -125f, 4f); 
			break;
		case 5: 
			LeanTween.rotateZ(hourArrow, -155f, 4f); 
			break;
		case 6: 
			LeanTween.rotateZ(hourArrow, -180f, 4f); 
			break;
		case 7: 
			LeanTween.rotateZ(hourArrow, -205f, 4f); 
			break;
		case 8: 
			LeanTween.rotateZ(hourArrow, -235f, 4f); 
			break;
		case 9: 
			LeanTween.rotateZ(hourArrow, -270f, 4f); 
			break;
		case 10: 
			LeanTween.rotateZ(hourArrow, -310f, 4f); 
			break;
		case 11: 
			LeanTween.rotateZ(hourArrow, -335f, 4f); 
			break;
		case 12: 
			switches = 0; 
			LeanTween.rotateZ(hourArrow, 0f, 4f); 
			break;
		}
	}

    /// <summary>
    /// Plays the clock sound and slides the bird to x 1, then rotates the key wrapper to 0. It
    /// enables the key collider and calls Wait after 1 second, so the key stays clickable only for
    /// that second.
    /// </summary>
    private void ShowBird()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndClock, Vector3.zero);

        LeanTween.moveLocalX(bird, 1f, 0.5f).setOnComplete(()=>
        {
            LeanTween.rotateZ(keyWrapper, 0f, 0.5f).setOnComplete(()=>
            {
                controller.tutorialAnimator.SetInteger("State", 5);
                key.collider.enabled = true;
                Invoke("Wait", 1f);
            });
        });
    }

    /// <summary>
    /// Disables the key and turns its wrapper back to 90 degrees. If the key's rotation quaternion
    /// z is not 0, the tutorial goes to state 4. Otherwise the weight collider goes off, this
    /// component is disabled and the tutorial goes to state 2. In both cases the bird then returns
    /// to x 1.55 and the weight collider is switched back on.
    /// </summary>
    private void Wait()
    {
        if (key.transform.localPosition.y >= -0.2f)
        {
            controller.tutorialAnimator.SetInteger("State", 0);
        }
        key.collider.enabled = false;

        LeanTween.rotateZ(keyWrapper, 90f, 0.5f).setOnComplete(()=>
        {
            if (key.transform.rotation.z != 0f)
            {
                controller.tutorialAnimator.SetInteger("State", 4);
            }
            else
            {
                collider.enabled = false;
                controller.tutorialAnimator.SetInteger("State", 2);

                enabled = false;
            }

            LeanTween.moveLocalX(bird, 1.55f, 0.5f).setOnComplete(()=>
            {
                collider.enabled = true;
            });
        });
    }
}
