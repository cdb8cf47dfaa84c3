/*
 * Handles a tap on one of the demon's hands. On the correct hand, the key is activated and the
 * demon fades away. On the wrong one, the demon, particles and flame are removed, and the candle
 * is marked unlit so it can be lit again.
 */
using UnityEngine;

public class Door086HeckHand : MonoBehaviour {

	public bool isRight;
	public GameObject key;
	public GameObject flame;
	public GameObject particle;
	public GameObject heck;
	public GameObject matchBox;
	public Door086Candle candleController;
	private GameManager gameManager;
	public RoomController controller;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void TouchHand () {
		// isRight is set by Door086Candle each time the candle is lit, so the correct hand can
		// change between attempts.
		if(isRight) {
			AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
			controller.tutorialAnimator.SetInteger("State", 0);
			key.SetActive(true);
			LeanTween.alpha(heck, 0, 0.3f).setOnComplete(()=>{
				heck.SetActive(false);
			});
		}
		else {
			controller.tutorialAnimator.SetInteger("State", 0);
			AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
			LeanTween.alpha(heck, 0, 0.3f).setOnComplete(()=>{
				heck.SetActive(false);
			});
			particle.SetActive(false);
			LeanTween.alpha(flame, 0, 0.3f).setOnComplete(()=>{
				// isActive is cleared only after the flame has faded out, so relighting has to
				// wait for the fade to finish.
				candleController.isActive = false;
				controller.tutorialAnimator.SetInteger("State", 3);
			});
		}
	}
}
