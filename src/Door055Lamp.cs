/*
 * Removes the lamp. It succeeds only with the "Glove" item while the lamp sprite id is 6; success
 * consumes the glove, enables the UV lamp item's collider and hides the lamp. Any other item, or
 * no item at all, plays sndDz instead. Nothing happens once the door is no longer closed.
 */
using UnityEngine;

public class Door055Lamp : MonoBehaviour 
{
	private GameManager gameManager;
	public RoomController controller;
	public GameObject UVLampItem;
	
	// Use this for initialization
	void Start () 
	{	
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void DeleteLamp()
	{
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if (item != null)
			{
				// Both conditions must hold, so holding the glove while the sprite id is not 6
				// takes the sndDz branch.
				if (item.gameObject.name.Equals("Glove") == true && gameObject.GetComponent<tk2dSprite>().spriteId == 6)
				{
					controller.tutorialAnimator.SetInteger("State",6);
					AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					UVLampItem.collider.enabled = true;
					gameObject.SetActive(false);
					enabled = false;
				}
				else
				{
					AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
				}
			}
			else
			{
				AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
			}
		}
	}
}
