/*
 * Cycles one picture through Pict1 to Pict6, one step per second, while room 82 is active and
 * fewer than five correct clicks have been made. A click compares this sprite's id with the centre
 * picture. A match adds one to doorController.i and a mismatch resets it to 0, so five matches in
 * a row are needed.
 */
using UnityEngine;

public class Door082ChangePic : MonoBehaviour {

	public int switches;
	private float timer;
	public tk2dSprite centerPic;
	public Door082Controller doorController;
	private GameManager gameManager;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

		ChangePic();
	}

	private void ChangePic () {
		// switches names the sprite to show and is then incremented. Case 6 sets it to 0 so the
		// increment brings it back to 1: 5 shows Pict5 and becomes 6, 6 shows Pict6 and becomes 1.
		// A starting value of 0 shows nothing and becomes 1.
		switch (switches) {
		case 1:
			gameObject.GetComponent<tk2dSprite>().SetSprite("Pict1");
			break;
		case 2:
			gameObject.GetComponent<tk2dSprite>().SetSprite("Pict2");
			break;
		case 3:
			gameObject.GetComponent<tk2dSprite>().SetSprite("Pict3");
			break;
		case 4:
			gameObject.GetComponent<tk2dSprite>().SetSprite("Pict4");
			break;
		case 5:
			gameObject.GetComponent<tk2dSprite>().SetSprite("Pict5");
			break;
		case 6:
			switches = 0;
			gameObject.GetComponent<tk2dSprite>().SetSprite("Pict6");
			break;
		}

		switches++;
	}

	void Update () {
		if(gameManager.GetActiveRoomId() == 82) {
			// Cycling stops once i reaches 5, which leaves the winning picture in place.
			if(doorController.i < 5) {
				timer += 1f * Time.deltaTime;
				
				if(timer >= 1f) {
					ChangePic();
					timer = 0;
				}
			}
		}
	}

	public void ClickPicture () {
		// Sprites are compared by spriteId, so both sprites must come from the same collection for
		// equal names to match.
		if(gameObject.GetComponent<tk2dSprite>().spriteId == centerPic.spriteId) {
			AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
			Debug.Log("Right");
			doorController.i++;
		}
		else {
			AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
			doorController.i = 0;
		}
	}

}
