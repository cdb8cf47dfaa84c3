/*
 * While the door is closed, using BalalaikaItem here consumes it and shows this object's renderer.
 * It also tilts the paw to 30 degrees, plays a sound and enables the hat's collider so the hat can
 * be picked up for the head step. The component then disables itself.
 */
using UnityEngine;

public class Door063Balalaika : MonoBehaviour {
	
	GameManager gameManager;

	public RoomController controller;

	public GameObject paw;
	public GameObject hat;
	
	void Start () {
		gameManager =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager >();
	}

	public void MakeBalalaika()
	{
		if(gameManager.GetDoorState()== (int) DoorState.IsClosed)
		{
			PickedItem t_Item=gameManager.GetInventoryController().GetActiveItem();
			if(t_Item!=null)
			{
				if(t_Item.gameObject.name.Equals("BalalaikaItem")) 
				{
					controller.tutorialAnimator.SetInteger("State",5);
					
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					
					gameObject.renderer.enabled = true;
					
					paw.transform.localEulerAngles=new Vector3(0, 0, 30);
					
					hat.collider.enabled=true;
					
					AudioSource.PlayClipAtPoint(gameManager.sndTouch2,Vector3.zero);
					
					this.enabled = false;
					
				}
			}
		}
	}
}
