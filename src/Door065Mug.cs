/*
 * While the door is closed, MugItem is accepted only after penaItem has become visible.
 * Door065Valve fades penaItem in. When accepted, the mug disables its own and the hand's
 * colliders, consumes the mug and shows pena and the key. It also hides the key held in the hand
 * and swings the hand. One second after the swing, HideGoblin fades out the listed objects and
 * makes the key clickable.
 */
using UnityEngine;

public class Door065Mug : MonoBehaviour {
	
	GameManager gameManager;

	public GameObject penaItem;

	public GameObject pena;
	public GameObject handKey;
	public GameObject key;
	public GameObject hand;
	public GameObject[] itemsForHide;

	public RoomController controller;
	
	void Start () {
		gameManager =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager >();
	}

	public void ClickMug()
	{
		if(gameManager.GetDoorState()== (int) DoorState.IsClosed)
		{
			
			PickedItem t_Item=gameManager.GetInventoryController().GetActiveItem();
			
			if(t_Item!=null)
			{
				if(t_Item.gameObject.name.Equals("MugItem")) 
				{
					// penaItem starts transparent. Any alpha above 0 passes, including partway
					// through the valve's half-second fade.
					if(penaItem.GetComponent<tk2dSprite>().color.a>0)
					{
						
						collider.enabled=false;
						hand.collider.enabled=false;
						
						controller.tutorialAnimator.SetInteger("State",0);
						
						gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
						
						renderer.enabled=true;
						
						pena.SetActive(true);
						
						key.SetActive(true);
						
						handKey.SetActive(false);
						
						LeanTween.rotateZ(hand,-80,0.5f).setOnComplete(()=>{
							
							// Invoke finds HideGoblin by its string name, one second after the
							// hand swing completes.
							Invoke("HideGoblin",1);
							
							AudioSource.PlayClipAtPoint(gameManager.sndHey,Vector3.zero);
						});
					}
				}
			}
		}
		
	}
	
	void HideGoblin()
	{
		foreach(GameObject item in itemsForHide)
		{
			LeanTween.alpha(item,0,0.5f).setOnComplete(()=>{
				
				item.SetActive(false);
			});
		}
		
		// The key becomes clickable immediately, without waiting for the 0.5 s fades to finish.
		key.collider.enabled=true;
		
		controller.tutorialAnimator.SetInteger("State",5);
	}
}
