/*
 * Accepts the battery from the inventory while the door is closed, shows the robot and, one second
 * later, flickers its light and number up to full brightness.
 */
using UnityEngine;

public class Door097Robot : MonoBehaviour {	

	private GameManager gameManager;
	public RoomController controller;
	public GameObject light;
	public GameObject number;
	public GameObject particles;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
			
	public void AddedBattery() 
	{		
	
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
				
			PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
		
		
			if(pickedItem != null && (pickedItem.gameObject.name.Equals("BatteryItem"))) {
				AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				gameObject.renderer.enabled = true;
				Invoke("Flicker",1.0f);
			}
		}
	}
	
	/// <summary>
	/// The light goes to 0.8 over 0.5 s, to 0.7 over 0.3 s, then to 1.0 over 0.5 s. The number's
	/// tweens start alongside each step, so both reach 1.0 together about 1.3 s after the flicker
	/// begins.
	/// </summary>
	void Flicker() {
	    
		particles.SetActive(true);
		LeanTween.alpha(light, 0.8f, 0.5f).setOnComplete(() => {
			LeanTween.alpha(light, 0.7f, 0.3f).setOnComplete(() => {
				LeanTween.alpha(light, 1.0f, 0.5f);	
				LeanTween.alpha(number, 1.0f, 0.5f);
			});
			LeanTween.alpha(number, 0.7f, 0.3f);
		});
		LeanTween.alpha(number, 0.8f, 0.5f);
		
	}
}
