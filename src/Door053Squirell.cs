/*
 * Feeds the squirrel. Using the "Nut" item while the door is closed consumes the nut and fades the
 * squirrel out over one second. When the fade ends, the heart becomes "FullHeart", the sword's
 * collider is enabled and the squirrel deactivates.
 */
using UnityEngine;

public class Door053Squirell : MonoBehaviour 
{
	private GameManager gameManager;
	public RoomController controller;
	public GameObject heart;
	public GameObject sword;
	
	// Use this for initialization
	void Start () 
	{	
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void Squirell()
	{
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if (item != null)
			{
				if (item.gameObject.name.Equals("Nut") == true)
				{
					controller.tutorialAnimator.SetInteger("State",0);
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
					LeanTween.alpha(gameObject, 0, 1).setOnComplete(()=>{
																			controller.tutorialAnimator.SetInteger("State",5);
																			AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
																			heart.GetComponent<tk2dSprite>().SetSprite("FullHeart");
																			sword.collider.enabled = true;
																			gameObject.SetActive(false);
																			});
					enabled = false;
				}
			}
		}
	}
}
