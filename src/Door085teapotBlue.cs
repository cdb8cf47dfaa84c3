/*
 * Using the item named "TeapotMetall" on the blue teapot consumes it, fades in the smoke and only
 * then makes this teapot pickable. The component is disabled right away, so the swap happens once.
 */
using UnityEngine;

public class Door085teapotBlue : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;
	public GameObject smoke;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickTeapotBlue () {
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
			PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
			
			if (pickedItem != null && pickedItem.gameObject.name.Equals("TeapotMetall")) {
				AudioSource.PlayClipAtPoint(gameManager.sndSnake, Vector3.zero);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				controller.tutorialAnimator.SetInteger("State", 0);
				LeanTween.alpha(smoke, 1, 0.5f).setOnComplete(()=>{
					// PickedItem is enabled inside the fade callback, so the teapot cannot be
					// picked up until the smoke is fully shown.
					gameObject.GetComponent<PickedItem>().enabled = true;
					controller.tutorialAnimator.SetInteger("State", 5);
				});
				
				enabled = false;
			}
		}
	}
}
