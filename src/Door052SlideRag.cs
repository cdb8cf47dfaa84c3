/*
 * Handles a rub-to-clear step. When the active inventory item named "Rag" is used on this object
 * while the door is closed, Update adds frame time for every moving touch. After one second of
 * accumulated movement it consumes the rag and fades this sprite out. When the fade ends, it swaps
 * the sprite to "Ghost" and enables the match box collider.
 */
using UnityEngine;

public class Door052SlideRag : MonoBehaviour
{
	public float timer;
	public bool isBegan;
	private GameManager gameManager;
	public RoomController controller;
	public GameObject matchBox;
	
	// Use this for initialization
	void Start () 
	{	
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void OnDownButton()
	{
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if (item != null)
			{
				if (item.gameObject.name.Equals("Rag") == true)
				{
					isBegan = true;
				}
			}	
		}
	}
	
	void Update () 
	{
		if (isBegan)
		{	
			
			// Each moving touch adds its frame time, so two moving fingers fill the timer twice as
			// fast. An ended touch stops counting but keeps the timer, so a later press on the rag
			// resumes from the stored value.
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Moved)
					timer += 1 * Time.deltaTime;
				else if (touch.phase == TouchPhase.Ended)
					isBegan = false;
			}

			
			
			if (timer >= 1)
			{
				controller.tutorialAnimator.SetInteger("State",0);
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				LeanTween.alpha(gameObject, 0, 1).setOnComplete(()=>{
																		gameObject.GetComponent<tk2dSprite>().SetSprite("Ghost");
																		matchBox.collider.enabled = true;
																		controller.tutorialAnimator.SetInteger("State",4);
																		});
				// Disabling the component stops Update, so this completion block cannot run a
				// second time while the fade is still playing.
				enabled = false;
			}
		}
	}
}
