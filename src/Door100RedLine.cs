/*
 * Runs room 100. Cutting the red line with the scissors fades it out and then shows the help
 * animation. While the room is active, its head and paw animators and its own sound start once as
 * the background music fades out.
 */
using UnityEngine;

public class Door100RedLine : MonoBehaviour {	

	private GameManager gameManager;
	public RoomController controller;
	public Animator helpAnimator;
	public Animator headAnimator;
	public Animator pawAnimator;
	public GameObject sound;
	public GameObject bgSound;
	private bool isActive = false;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void CutRedLine() 
	{		
	
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
				
			PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
		
			if(pickedItem != null && (pickedItem.gameObject.name.Equals("Scissors"))) {
				controller.tutorialAnimator.SetInteger ("State", 0);
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				LeanTween.alpha(gameObject, 0.0f, 0.5f).setOnComplete(() => {
					helpAnimator.SetTrigger("Show");
				});
			}
		}
	}
	
	void Update() {
		if(gameManager.GetActiveRoomId() == 100) {
			if(!isActive) {
				isActive = true;
				bgSound = GameObject.Find("BackgroundAudio");
				headAnimator.enabled = true;
				pawAnimator.enabled = true;
				sound.SetActive(true);
			}
			// Volume falls by 1.0 per second and this sound rises by 0.6 per second. A background
			// at volume 1 goes silent in about a second while this sound gains about 0.6, and the
			// fade stops once the background volume reaches 0.
			if(bgSound.GetComponent<AudioSource>().volume > 0.0f) {
				bgSound.GetComponent<AudioSource>().volume -= 1.0f * Time.deltaTime;
				sound.GetComponent<AudioSource>().volume += 0.6f * Time.deltaTime;
			}
		}
	}
}
