/*
 * Lights the candle in room 86. It needs the MatchBox, a closed window and a candle that is not
 * already lit. The flame, particles and demon appear. After the demon fades in, one of its two
 * hands is chosen at random as the correct one and the matching tutorial hint is shown.
 */
using UnityEngine;

public class Door086Candle : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;
	public GameObject flame;
	public GameObject particle;
	public GameObject heck;
	public Door086Window windowController;
	public bool isActive;
	public Door086HeckHand leftHand;
	public Door086HeckHand rightHand;
	public int i;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void MakeFire () {
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
			PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();

			// isActive stays set after lighting, so repeated taps do nothing until Door086HeckHand
			// clears it after a wrong guess.
			if(pickedItem != null && pickedItem.gameObject.name.Equals("MatchBox") && windowController.isClosed && !isActive) {
				isActive = true;
				controller.tutorialAnimator.SetInteger("State", 0);

				pickedItem.Deselect();
				AudioSource.PlayClipAtPoint(gameManager.sndMatches, Vector3.zero);
				LeanTween.alpha(flame, 1, 0.5f).setOnComplete(()=>{
				});
				heck.SetActive(true);
				LeanTween.alpha(heck, 1, 0.5f).setOnComplete(()=>{
					// Random.Range with integers excludes 3, so i is 1 or 2. A value of 1 makes
					// the left hand correct (hint 5) and 2 the right hand (hint 6).
					i = Random.Range(1, 3);
					if(i == 1) {
						leftHand.isRight = true;
						rightHand.isRight = false;
						controller.tutorialAnimator.SetInteger("State", 5);
					}
					else {
						leftHand.isRight = false;
						rightHand.isRight = true;
						controller.tutorialAnimator.SetInteger("State", 6);
					}
				});
				particle.SetActive(true);
			}
		}
	}
}
