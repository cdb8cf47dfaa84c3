/*
 * A two-step lock for room 49. Holding the Saw still on the lock for 2 seconds swaps lock1 for
 * lock2 and makes the Hummer item use tutorial state 5. Then BlowHammer, with the Hummer selected,
 * knocks lock2 away and fades out the latch and the first door. Update also hides the first door
 * whenever room 49's door is open.
 */
using UnityEngine;

public class Door049OpenLock : MonoBehaviour
{
    /// <summary>
    /// Seconds the Saw has been held still. It is reset to 0 when the finger lifts.
    /// </summary>
    public float timer = 0;
	private bool isBegan = false;
    /// <summary>
    /// True while a saw sound is cooling down. SoundTimer clears it.
    /// </summary>
    private bool isAction = false;
    public GameObject zasov;
    public GameObject firstDoor;
    public GameObject lock2;
    public GameObject lock1;
    private GameManager gameManager;
    public RoomController controller;
    private GameObject hummer;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	// On clicked object
    public void OnDownButton()
    {
		if (gameManager.GetDoorState () == (int) DoorState.IsClosed)
		{
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Saw"))
                {
                    isBegan = true;
                }
            }
		}
    }

    public void BlowHammer()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            if(gameManager.GetInventoryController().GetActiveItem() != null)
            {
                if(gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Hummer"))
                {
                    controller.tutorialAnimator.SetInteger("State", 0);

                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                    AudioSource.PlayClipAtPoint(gameManager.sndBlow, Vector3.zero);
                    AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);

                    // The drop and the fade below run at the same time, and both take 1 second.
                    LeanTween.moveLocalY(lock2, -1, 1f);

                    // The callbacks are nested. The latch and the door fade only after lock2 has
                    // faded, and the objects are deactivated only when the door fade ends.
                    LeanTween.alpha(lock2, 0, 1f).setOnComplete(() => 
                    {
                        LeanTween.alpha(zasov, 0, 0.5f);
                        LeanTween.alpha(firstDoor, 0, 0.5f).setOnComplete(() => 
                        {
                            controller.tutorialAnimator.SetInteger("State", 6);
                            zasov.SetActive(false);
                            firstDoor.SetActive(false);
                            lock2.SetActive(false);
                            this.enabled = false;
                        });
                    });
                }
            }
        }
    }

	// Update is called once per frame
	void Update () {

        // This runs on every frame while the condition holds. It keeps the first door hidden once
        // the room's door is opened by any path.
        if (gameManager.GetActiveRoomId() == 49 && gameManager.GetDoorState() == (int) DoorState.IsOpened)
        {
            firstDoor.SetActive(false);
        }

        if (isBegan)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Stationary)
                {
                    timer += 1 * Time.deltaTime;
                    this.Sound();
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    isBegan = false;
                    // Unlike the other hold puzzles, lifting the finger restarts the saw progress
                    // from 0.
                    timer = 0;
                }
            }

            // isBegan is cleared here, so the branch runs once even while the finger stays down.
            if (timer >= 2.0f)
            {
                isBegan = false;
                // The Saw is assumed to still be in the active cell, and it is consumed.
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                lock2.SetActive(true);
                lock1.SetActive(false);

                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);

                // Find looks the Hummer up by name and only matches an active object. The next
                // line needs it to exist in the scene.
                hummer = GameObject.Find("Hummer");
                hummer.GetComponent<PickedItem>().stateOnSelect = 5;

                controller.tutorialAnimator.SetInteger("State", 2);
            }
        }
	}

    void SoundTimer()
    {
        isAction = false;
    }
	
    /// <summary>
    /// The sound is throttled to one play per 0.9 seconds. Holding for the full 2 seconds plays it
    /// at about 0, 0.9 and 1.8 seconds.
    /// </summary>
    void Sound()
    {
        if (isAction == false)
        {
            isAction = true;
            // Invoke calls SoundTimer by its name, so renaming that method breaks the cooldown.
            Invoke("SoundTimer", 0.9f);
            AudioSource.PlayClipAtPoint(gameManager.sndNogMetal, Vector3.zero);
        }
    }
}
