/*
 * Using the item named "TeatopBlue" on this object consumes it and activates the heater. The
 * teapot fades in, and then the heater and key fade in after it. The key's collider is enabled
 * only after its own fade ends, so it cannot be taken while still invisible.
 */
using UnityEngine;

public class Door085Tea : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;
	public GameObject heater;
	public GameObject key;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}

	public void MakeTea () {
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
			PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();

			if (pickedItem != null && pickedItem.gameObject.name.Equals("TeatopBlue")) {
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				controller.tutorialAnimator.SetInteger("State", 0);
				heater.SetActive(true);
				// The fades run one after another: this object first, then the heater and key
				// together, followed by the sound and the tutorial state 7.
				LeanTween.alpha(gameObject, 1, 0.5f).setOnComplete(()=>{
					AudioSource.PlayClipAtPoint(gameManager.sndHey, Vector3.zero);
					LeanTween.alpha(heater, 1, 0.5f);
					LeanTween.alpha(key, 1, 0.5f).setOnComplete(()=>{
						key.collider.enabled = true;
						controller.tutorialAnimator.SetInteger("State", 7);
					});
				});	
				// The component is disabled at once, before the fades finish.
				enabled = false;
			}
		}
	}
}
