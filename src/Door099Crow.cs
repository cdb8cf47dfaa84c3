/*
 * Lets the player throw a stone at the crow while the door is closed. The stone flies and spins
 * toward the crow, the crow flies off, and a jewel drops that can then be picked up. Without the
 * stone, a tap only plays the crow sound.
 */
using UnityEngine;

public class Door099Crow : MonoBehaviour {	

	private GameManager gameManager;
	public RoomController controller;
	public GameObject flyingCrow;
	public GameObject jewel;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void TouchCrow() 
	{
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
				
			PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
		
		
			if(pickedItem != null && (pickedItem.gameObject.name.Equals("Stone"))) {
				controller.tutorialAnimator.SetInteger ("State", 0);

				pickedItem.Deselect();

				// The move and the -100 degree rotation below both last 0.5 s, so the stone
				// arrives already turned. Only then is the inventory cleaned up and the crow
				// swapped for its flying version.
				LeanTween.move(pickedItem.gameObject, new Vector3(1.1f,1.1f,-2f), 0.5f).setOnComplete(() => {
					gameManager.GetInventoryController().CleanUp();
					AudioSource.PlayClipAtPoint(gameManager.sndBlow, Vector3.zero);

					gameObject.SetActive(false);
					flyingCrow.SetActive(true);
					LeanTween.moveLocal(flyingCrow, new Vector3(-3.2f, 3.0f, -1.0f), 2.0f).setOnComplete( () => {
						flyingCrow.SetActive(false);
					});


					Invoke("DropJewel", 0.5f);
				});
				LeanTween.rotateZ(pickedItem.gameObject, -100.0f, 0.5f);
				
			} else {		
				AudioSource.PlayClipAtPoint(gameManager.sndCrow, Vector3.zero);
			}
		}
		
	}
	
	private void DropJewel() {
		AudioSource.PlayClipAtPoint(gameManager.sndCrow, Vector3.zero);
		jewel.SetActive(true);
		LeanTween.moveLocalY(jewel, -2.4f, 1.0f).setOnComplete(() => {
			AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
			controller.tutorialAnimator.SetInteger ("State", 5);
			jewel.collider.enabled = true;
			this.enabled = false;
		});
	}
}
