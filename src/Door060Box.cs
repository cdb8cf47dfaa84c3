/*
 * Runs when the box settles: if it had floated up, it sets tutorial state 2, shows the card, plays
 * a sound, switches to the broken sprite and hides the button.
 */
using UnityEngine;

public class Door060Box : MonoBehaviour {

	public GameObject card;

	public GameObject button;

	private GameManager gameManager;
	
	public RoomController controller;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ControlBox()
	{
		if(gameObject.GetComponent<Door060Gravity>().isUp){
			controller.tutorialAnimator.SetInteger("State", 2);
			card.SetActive(true);
			AudioSource.PlayClipAtPoint(gameManager.sndBlow, Vector3.zero);
			gameObject.GetComponent<tk2dSprite>().SetSprite("BrokenBox");
			button.SetActive(false);
		}
	}
}
