/*
 * Lets the flashlight item act as a UV light, but only while the door is closed and the lever's
 * collider is off, which is what Door092Lever.ClickLever leaves behind. While the press is held,
 * Update keeps the UV light under the pointer. On release the item is deselected and the light
 * hidden.
 */
using UnityEngine;

public class Door092Light : MonoBehaviour {

	public bool isUsed; 
	public GameObject UVLight;
	public GameObject lever;
	private GameManager gameManager;

	void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OnDown() 
	{
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed && !lever.collider.enabled) 
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.gameObject.name.Equals("FlashLight")) 
			{
				AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);
				isUsed = true;
				UVLight.renderer.enabled = true;
			}
		}
	}

	public void OnUp() 
	{
		if(isUsed) 
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			item.Deselect();
		}
		isUsed = false;
		UVLight.renderer.enabled = false;
		// This runs even when the light was never used, so every release puts the object back at
		// its local origin.
		gameObject.transform.localPosition= Vector2.zero;
	}

	void Update () 
	{
		if (isUsed) 
		{
			Vector3 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// The light sits 0.3 units below the pointer at z -3, so it shows in front of the
			// scene rather than under the finger.
			UVLight.transform.localPosition = new Vector3(position.x,position.y - 0.3f,-3.0f);
		}
	}
}
