/*
 * Handles the lamp in two stages. Using "LampItem" while the door is closed consumes it and makes
 * the lamp visible. A later tap with any other item held, once the lamp is shown, starts rubbing.
 * Update counts time while touches move; after one second it fades in this object, the hand and
 * the key, and enables this collider when its fade ends.
 */
using UnityEngine;

public class Door054Lamp : MonoBehaviour 
{
	private GameManager gameManager;
	public RoomController controller;
	public GameObject key;
	public GameObject hand;
	public GameObject lamp;
	public bool isBegan;
	public float timer;
	
	// Use this for initialization
	void Start () 
	{	
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void ShowGin()
	{
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if (item != null)
			{
                if (item.gameObject.name.Equals("LampItem") == true)
				{
					lamp.renderer.enabled = true;
					controller.tutorialAnimator.SetInteger("State",5);
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
				}
				else
				{
					// Any held item other than LampItem starts the rub, but only after the lamp
					// renderer is on; with nothing held, nothing happens.
					if (lamp.renderer.enabled == true)
					{
						isBegan = true;
					}
				}
			}
		}
	}
	
	void Update () 
	{
		if (isBegan)
		{
			
			// Each moving touch adds its frame time; an ended touch stops counting but keeps the
			// accumulated timer.
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Moved)
					timer += 1 * Time.deltaTime;
				else if (touch.phase == TouchPhase.Ended)
					isBegan = false;
			}

			if (timer >= 1)
			{
				// Both isBegan and the component are switched off, so the reveal runs only once.
				isBegan = false;
				AudioSource.PlayClipAtPoint(gameManager.sndSnake, Vector3.zero);
				controller.tutorialAnimator.SetInteger("State",0);
				LeanTween.alpha(gameObject, 1, 1).setOnComplete(()=>{
																			gameObject.collider.enabled = true;
																			controller.tutorialAnimator.SetInteger("State",6);
																			});
				LeanTween.alpha(hand, 1, 1);
				LeanTween.alpha(key, 1, 1);
				enabled = false;
			}
		}
	}
}
