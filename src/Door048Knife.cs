/*
 * Cutting a picture with the Knife by holding a finger still. OnDownButton arms the script when
 * the Knife is selected, and Update then adds time for every stationary touch.
 */
using UnityEngine;

public class Door048Knife : MonoBehaviour
{
    public float timer = 0;
    public bool isBegan = false;
    public bool isActive = false;
    public bool isActive2 = false;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject cut;
    public GameObject key;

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
                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Knife"))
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
                    // Each stationary touch adds the frame time, so two still fingers make the
                    // timer run twice as fast.
                    timer += 1 * Time.deltaTime;
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    // Lifting the finger stops the counting but keeps the timer value, so the next
                    // Knife press carries on from where it stopped.
                    isBegan = false;
                }
            }

            // At 60 fps a frame adds about 0.017 s, so this cut stage starts after about 42 still
            // frames. A frame step that jumps the timer from below 0.7 to 1.0 or more skips this
            // stage.
            if (timer >= 0.7f && timer < 1.0f && isActive == false)
            {
                isActive = true;
                AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
                cut.SetActive(true);
            }
            else if (timer >= 1.5f && isActive2 == false)
            {
                isActive2 = true;
                controller.tutorialAnimator.SetInteger("State", 4);
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
                // The Knife is assumed to still be in the active cell, and it is consumed here.
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                gameObject.GetComponent<tk2dSprite>().SetSprite("BrokenPicture");
                cut.SetActive(false);
                key.SetActive(true);
                gameObject.collider.enabled = false;
                this.enabled = false;
            }
        }
    }
}
