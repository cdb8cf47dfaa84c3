/*
 * Lights the fire by rubbing. With the bonfire complete and Stick2Item selected, a press on this
 * object sets isBegan, and Update then adds up time while touches move. One second of movement
 * uses up the stick, grows the flame, makes the torch clickable and disables this component. A
 * touch ending before that resets the timer.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class Door073MakeFire : MonoBehaviour
{
    /// <summary>
    /// Seconds of touch movement since rubbing began; it goes back to 0 when a touch ends.
    /// </summary>
    public float timer;
    public bool isBegan;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject flame;
    public GameObject torchItem;
    public Door073Bonfire bonfireController;
    
	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

	}

    public void OnDownButton()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            if (bonfireController.isActive)
            {
                PickedItem itm = gameManager.GetInventoryController().GetActiveItem();

                if (itm != null && itm.gameObject.name.Equals("Stick2Item"))
                {
                    isBegan = true;
                }
            }
        }
    }

    // Update is called once per frame
    void Update ()
	{
        if (isBegan)
	    {
	        // Each moving touch adds deltaTime, so two fingers moving fill the timer about twice
	        // as fast. Any touch that ends clears it.
	        foreach (Touch t in Input.touches)
	        {
	            if (t.phase == TouchPhase.Moved)
	            {
	                timer += 1f*Time.deltaTime;
	            }

	            if (t.phase == TouchPhase.Ended)
	            {
	                isBegan = false;
	                timer = 0f;
	            }
	        }

	        if (timer >= 1f)
	        {
	            // Removes whatever item sits in the active cell at this moment.
	            gameManager.GetInventoryController().GetActiveCell().ExtractItem();
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
                LeanTween.scale(flame, new Vector3(1f, 1f, 1f), 0.5f);
                controller.tutorialAnimator.SetInteger("State", 10);
                torchItem.collider.enabled = true;
                enabled = false;
	        }
	    }
	}
}
