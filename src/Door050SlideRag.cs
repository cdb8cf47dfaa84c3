/*
 * Wiping with the Rag by holding a finger still for 1 second. The Rag is consumed, the object
 * fades out, and the keyboard's collider is switched on so it can be tapped.
 */
using UnityEngine;

public class Door050SlideRag : MonoBehaviour
{
    public float timer = 0;
    public bool isBegan = false;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject keyboard;

	// Use this for initialization
	void Start () 
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}

    public void OnDownButton()
    {
		if (gameManager.GetDoorState () == (int) DoorState.IsClosed)
		{
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Rag"))
                {
                    isBegan = true;
                }
            }
		}
    }

    // Update is called once per frame
    void Update()
    {
        if (isBegan)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Stationary)
                {
                    // The time stays when the finger lifts, so several short holds add up. Two
                    // still fingers count double.
                    timer += 1 * Time.deltaTime;
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    isBegan = false;
                }
            }

            if (timer >= 1.0f)
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                // The keyboard stays untappable until this 0.5-second fade has finished.
                LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(() => 
                {
                    gameObject.SetActive(false);
                    keyboard.collider.enabled = true;
                    controller.tutorialAnimator.SetInteger("State", 5);
                });
				
                // Disabling at once stops Update on the next frame. Otherwise the timer would
                // still be at least 1.0 and the Rag cell would be extracted again during the fade.
                this.enabled = false;
            }
        }
    }
}
