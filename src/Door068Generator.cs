/*
 * Starting the generator takes Gas, then three pulls. Using the Gas while the door is closed sets
 * isUsed; after that OnDownButton sets isBegan, and Update counts touches while it is set. The
 * third counted pull starts the Animator, plays the generator sound, enables the lever's collider
 * and disables this script.
 */
using UnityEngine;

public class Door068Generator : MonoBehaviour
{
    public RoomController controller;
    private GameManager gameManager;
    public bool isBegan;
    public bool isUsed;
    public bool isSound;
    public int i;
    public GameObject lever;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ClickOnGenerator()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem activePickedItem = gameManager.GetInventoryController().GetActiveItem();
            if (activePickedItem != null && activePickedItem.gameObject.name.Equals("Gas"))
            {
                controller.tutorialAnimator.SetInteger("State", 4);
                isUsed = true;
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
            }
        }
    }

    public void OnDownButton()
    {
        if (isUsed)
        {
            isBegan = true;
        }
    }

    void Update()
    {
        if (isBegan)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    // isSound lets a touch count only once; the Ended branch clears it along with
                    // isBegan, so each pull needs a new OnDownButton.
                    if (!isSound)
                    {
                        isSound = true;
                        AudioSource.PlayClipAtPoint(gameManager.sndStartEngine, Vector3.zero);
                        i++;
                    }
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    isBegan = false;
                    isSound = false;
                }
            }
            // This is checked every frame while isBegan is set; i is pushed past 3 and the script
            // is disabled so the block runs once.
            if (i == 3)
            {
                controller.tutorialAnimator.SetInteger("State", 5);
                gameObject.GetComponent<Animator>().enabled = true;
                i++;
                AudioSource.PlayClipAtPoint(gameManager.sndGenerator, Vector3.zero);
                lever.collider.enabled = true;
                this.enabled = false;
            }
        }
    }
}
