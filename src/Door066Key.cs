/*
 * While the door is closed, using the Loupe on the key zooms it in: it moves to local (0.3, -0.75,
 * -3), scales to 1 and becomes clickable. The loupe stays in the inventory. AnyAreaClick zooms the
 * key back out, clears isUsed once the shrink completes, and switches on the barrel hints in
 * Door066Button.
 */
using UnityEngine;

public class Door066Key : MonoBehaviour {
	
	public GameObject zoomedKey;
	
	bool isUsed=false;
	
	GameManager gameManager;
	
	public RoomController controller;

	public Door066Button btnController;
	
	void Start () {
		gameManager =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager >();
	}

	public void ClickOnKey()
	{
		if(gameManager.GetDoorState()== (int) DoorState.IsClosed)
		{
			PickedItem t_Item=gameManager.GetInventoryController().GetActiveItem();
			
			if(t_Item!=null)
			{
				if(t_Item.gameObject.name.Equals("Loupe")) 
				{
					if(!isUsed)
					{
						
						controller.tutorialAnimator.SetInteger("State",0);
						
						AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory,Vector3.zero);
						
						isUsed=true;

						// The loupe is only deselected here. Door066Button destroys it after the
						// door opens.
						t_Item.Deselect();
						
						LeanTween.moveLocal(zoomedKey,new Vector3(0.3f,-0.75f,-3),0.5f);
						LeanTween.scale(zoomedKey,new Vector2(1,1),0.5f);
						
						zoomedKey.collider.enabled=true;
					}
				}
			}
			
		}
	}
	
	public void AnyAreaClick()
	{
		if(isUsed)
		{
			// From now on, Door066Button's Update rewrites the tutorial state every frame from the
			// barrel positions.
			btnController.isActive = true;

			controller.tutorialAnimator.SetInteger("State",5);
			
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory,Vector3.zero);
			
			LeanTween.moveLocal(zoomedKey,new Vector3(1.4f,-2.3f,-3),0.5f);
			LeanTween.scale(zoomedKey,new Vector2(0,0),0.5f).setOnComplete(()=>{
				
				// isUsed stays true until the shrink ends, so loupe clicks during the animation
				// are ignored.
				isUsed=false;
				
			});
			
			zoomedKey.collider.enabled=false;
		}
	}
	
}
