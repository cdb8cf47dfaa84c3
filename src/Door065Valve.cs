/*
 * The valve takes two items in turn while the door is closed. ValveItem is consumed, the valve is
 * shown and the mug's collider is enabled so the mug can be picked up. Using MugItem next keeps
 * the mug in the inventory, sets its stateOnSelect to 4 and deselects it. It then fades penaItem
 * in, shows the mug and disables this collider and component.
 */
using UnityEngine;

public class Door065Valve : MonoBehaviour {
	
	GameManager gameManager;

	public GameObject penaItem;
	public GameObject mugItem;
	public GameObject mug;
	
	public RoomController controller;
	
	void Start () {
		gameManager =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager >();
	}

	public void ClickValve()
	{
		if(gameManager.GetDoorState()== (int) DoorState.IsClosed)
		{
			PickedItem t_Item=gameManager.GetInventoryController().GetActiveItem();
			
			if(t_Item!=null)
			{
				if(t_Item.gameObject.name.Equals("ValveItem")) 
				{
					
					controller.tutorialAnimator.SetInteger("State",4);
					
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					
					gameObject.renderer.enabled=true;
					
					mugItem.collider.enabled=true;
					
				}
			}
			
			// t_Item is the same reference as in the first check. A ValveItem click cannot also
			// match MugItem here.
			if(t_Item!=null)
			{
				if(t_Item.gameObject.name.Equals("MugItem")) 
				{
					
					// The mug is deselected, not extracted, so it stays in the inventory for
					// Door065Mug to consume later.
					mugItem.GetComponent<PickedItem>().stateOnSelect=4;
					
					controller.tutorialAnimator.SetInteger("State",0);
					
					mugItem.GetComponent<PickedItem>().Deselect();
					
					AudioSource.PlayClipAtPoint(gameManager.sndSnake,Vector3.zero);
					
					LeanTween.alpha(penaItem,1,0.5f).setOnComplete(()=>{
						controller.tutorialAnimator.SetInteger("State",2);
					});
					
					mug.SetActive(true);
					collider.enabled=false;
					
					this.enabled = false;
					
				}
			}
			
		}
		
	}
}
