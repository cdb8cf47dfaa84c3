/*
 * Tracks two flames. When both are inactive it consumes the active inventory item, sets tutorial
 * state 4 and enables the button's collider. With one flame left, it sets state 3 if flame1 is out
 * and state 2 otherwise.
 */
using UnityEngine;

public class Door059FlameController : MonoBehaviour {

	public GameObject flame1;

	public GameObject flame2;

	public GameObject button;

	private GameManager gameManager;

	public RoomController controller;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void CheckFlame()
	{
		if (!flame1.activeSelf && !flame2.activeSelf) {
			gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
			controller.tutorialAnimator.SetInteger("State", 4);
			button.collider.enabled = true;
		} else {
			if(!flame1.activeSelf){
				controller.tutorialAnimator.SetInteger("State", 3);
			} else {
				controller.tutorialAnimator.SetInteger("State", 2);
			}
		}
	}
}
