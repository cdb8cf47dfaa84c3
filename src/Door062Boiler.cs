/*
 * Handles the boiler chain while the door is closed. Using DragonEye, then Feather, then Tail on
 * the boiler consumes each item, plays a sound and sets a tutorial state. Each step also enables
 * the collider of the next item to pick up. The last step switches the boiler to a green-water
 * sprite, hides the water overlay, enables the spoon and Door062Mix, and disables this component.
 */
using UnityEngine;

public class Door062Boiler : MonoBehaviour {
	
	GameManager gameManager;

	public RoomController controller;

	public GameObject feather;
	public GameObject tail;
	public GameObject spoon;
	public GameObject water1;
	
	void Start () {
		gameManager =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager >();
	}

	public void ClickOnBoiler()
	{
		if(gameManager.GetDoorState()== (int) DoorState.IsClosed)
		{
			PickedItem t_Item=gameManager.GetInventoryController().GetActiveItem();
			
			// All three checks read the same t_Item, captured before any extraction, so one click
			// matches at most one name. The order is not enforced here; it comes only from which
			// item colliders have been enabled.
			if(t_Item!=null)
			{
				if(t_Item.gameObject.name.Equals("DragonEye")) 
				{
					AudioSource.PlayClipAtPoint(gameManager.fireIgnite,Vector3.zero);
					controller.tutorialAnimator.SetInteger("State",4);
					
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

		            // The overlay alpha steps from 0.3 after the first item to 0.6 after the
		            // second. The overlay is deactivated after the third.
		            water1.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.3f);

					feather.collider.enabled=true;
					
				}
			}
			
			if(t_Item!=null)
			{
				if(t_Item.gameObject.name.Equals("Feather")) 
				{
					AudioSource.PlayClipAtPoint(gameManager.sndCrow,Vector3.zero);
					controller.tutorialAnimator.SetInteger("State",5);
					
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

					water1.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.6f);
					
					tail.collider.enabled=true;
				}
			}
			
			if(t_Item!=null)
			{
				if(t_Item.gameObject.name.Equals("Tail")) 
				{
					AudioSource.PlayClipAtPoint(gameManager.sndSnake,Vector3.zero);
					controller.tutorialAnimator.SetInteger("State",6);
					
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					
					gameObject.GetComponent<tk2dSprite>().SetSprite("GreenWater");

					water1.SetActive(false);

					spoon.collider.enabled=true;
					
					// Door062Mix must be on this same GameObject, otherwise GetComponent returns
					// null and this line throws.
					gameObject.GetComponent<Door062Mix>().enabled=true;

					this.enabled = false;
				}
			}
			
		}
		
	}
}
