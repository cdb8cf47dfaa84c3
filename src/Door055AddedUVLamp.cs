/*
 * Fits the UV lamp. Using "UVLampItem" while the door is closed consumes it, makes the UV lamp
 * renderer visible and enables the light switch's collider, then disables this component.
 * Door055Switch checks that same renderer in its second state.
 */
using UnityEngine;

public class Door055AddedUVLamp : MonoBehaviour
{	
	
	private GameManager gameManager;
	public RoomController controller;
	public GameObject uVLamp;
	public GameObject lightSwitch;
	
	// Use this for initialization
	void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void AddedUVLamp()
	{
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if (item != null)
			{
				if (item.gameObject.name.Equals("UVLampItem") == true)
				{
					AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
					controller.tutorialAnimator.SetInteger("State",2);
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					uVLamp.renderer.enabled = true;
					lightSwitch.collider.enabled = true;
					enabled = false;
				}
			}
		}
	}
}
