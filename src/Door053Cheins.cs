/*
 * Chains are struck with the "Sword" item while the door is closed. The sword is consumed and the
 * chains fade out over one second. When the fade ends, the collider and particle object are
 * switched off, the door opens, progress for room 54 is saved to PlayerPrefs and the chains
 * deactivate.
 */
using UnityEngine;

public class Door053Cheins : MonoBehaviour 
{
	private GameManager gameManager;
	public RoomController controller;
	public GameObject particle;
	
	// Use this for initialization
	void Start () 
	{	
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void HitCheins()
	{
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if (item != null)
			{
				if (item.gameObject.name.Equals("Sword") == true)
				{
					controller.tutorialAnimator.SetInteger("State",0);
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
					LeanTween.alpha(gameObject, 0, 1).setOnComplete(()=>{
																			gameObject.collider.enabled = false;
																			particle.SetActive(false);
																			controller.OpenDoor();
																			
																			//SETTING PP
																			if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 54)
		                                        							{
		                                            							PlayerPrefs.SetInt("LastOpenedRoomID", 54);
		                                        							}
		                                        							
																			PlayerPrefs.SetInt("Room054State", 1);
																			PlayerPrefs.Save();
																			//SETTING PP
																			gameObject.SetActive(false);
																			});
					enabled = false;
				}
			}
		}
	}
}
