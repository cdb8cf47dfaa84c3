/*
 * Every second while room 82 is active and doorController.isRight is false, swaps the centre
 * picture for a randomly chosen one. Door082ChangePic compares its own sprite against this one.
 */
using UnityEngine;

public class Door082Centerpic : MonoBehaviour {

	public Door082Controller doorController;

	private float timer;
	private int sprite;
	private GameManager gameManager;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void Update () {
		if(gameManager.GetActiveRoomId() == 82) {
			if(!doorController.isRight) {
				timer += 1f * Time.deltaTime;

				if(timer >= 1f) {
					// The integer overload of Random.Range excludes its upper bound, so this picks
					// 1 to 5 and the name is Pict1 to Pict5. Pict6 is never chosen here.
					sprite = Random.Range (1, 6);
					ChandeCenterPic();
					timer = 0;
				}
			}
		}
	}

	private void ChandeCenterPic () {
		gameObject.GetComponent<tk2dSprite>().SetSprite("Pict" + sprite.ToString());
	}
}
