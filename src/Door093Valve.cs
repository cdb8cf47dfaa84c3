/*
 * A three-step valve puzzle driven by the step field. Step 1 fits the ValveItem from the
 * inventory. Step 2 turns the valve while the clamp is still hidden, which clears the steam and
 * enables the clamp item's collider. Step 3 needs the steam gone and the clamp shown, which
 * Door093Clamp.ClickClamp does. It turns the valve back and then opens the door. Every step is
 * ignored unless the door is closed.
 */
using UnityEngine;
using System;

public class Door093Valve : MonoBehaviour {
	
	private GameManager gameManager;
	public RoomController controller;
	public GameObject steam;
	public GameObject steamParticles;
	public GameObject clampItem;
	public GameObject clamp;
	/// <summary>
	/// Advances only when a step succeeds, so a click that fails its condition just retries the
	/// same step.
	/// </summary>
	private int step = 1;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickValve() 
	{
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed) 
		{
			switch(step)
			{
			case 1:
				PickedItem item = gameManager.GetInventoryController().GetActiveItem();
				if(item != null && item.gameObject.name.Equals("ValveItem")) 
				{
					AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					gameObject.renderer.enabled = true; 
					step++;
				}
				break;

			case 2:
				// The clamp must still be hidden here; once it is shown, this step can no longer
				// run.
				if(gameObject.renderer.enabled && !clamp.renderer.enabled) 
				{
					controller.tutorialAnimator.SetInteger("State", 0);
					AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
					LeanTween.rotateZ(gameObject, 180.0f, 0.5f);
					LeanTween.alpha(steam, 0.0f, 0.5f).setOnComplete(() => 
					{
						clampItem.collider.enabled = true;
						// The steam is deactivated only after its fade ends, and step 3 checks for
						// exactly that, so the valve can't be turned back mid-fade.
						steam.SetActive(false);
						AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
						controller.tutorialAnimator.SetInteger("State", 5);
					});
					steamParticles.SetActive(false);
					step++;
				}
				break;

			case 3:
				if(!steam.activeSelf && clamp.renderer.enabled) 
				{
					AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
					controller.tutorialAnimator.SetInteger("State", 0);

					LeanTween.rotateZ(gameObject, 0.0f, 0.5f).setOnComplete(() => {
	
						AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
						OpenThisDoor();
					});
					// The collider goes off at once, so no click lands while the closing rotation
					// is running.
					collider.enabled = false;
				}
				break;
			}
		}
	}

	public void OpenThisDoor() 
	{		
		// OpenThisDoor is public, so it is checked again here; the door is opened and progress
		// saved only if it is still closed.
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed) 
		{
			controller.OpenDoor();
			// This only ever raises the saved room: a stored 100 stays 100, while a stored 90
			// becomes 94.
			if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 94)
			{
				PlayerPrefs.SetInt("LastOpenedRoomID", 94);
			}
			
			PlayerPrefs.SetInt("Room094State", 1);
			PlayerPrefs.Save();
		}
	}
}
