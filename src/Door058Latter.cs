/*
 * A single letter tile. ChangeLatter gives it a random sprite, and CheckSpriteId stores the sprite
 * id as both its name and its value. HideBack reveals the tile and sends its value to the
 * controller, which Start finds by the Room tag, along with the board named Board.
 */
using UnityEngine;

public class Door058Latter : MonoBehaviour {

	private float i;

	private int sId;

	public GameObject shirt;

	public GameObject back;

	public string value;

	private Door058Controller letterController;

	private Door058LetterList letterListController;

	public bool isHide;

	private GameManager gameManager;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		letterController = GameObject.FindGameObjectWithTag("Room").GetComponent<Door058Controller>();
		letterListController = GameObject.Find("Board").GetComponent<Door058LetterList>();
	}

	public void ChangeLatter()
	{
		// Random.Range with int arguments returns 0 to 22, and Mathf.Ceil leaves that integer
		// unchanged.
		i = Mathf.Ceil(Random.Range(0, 23));
		sId = (int)i;
		gameObject.GetComponent<tk2dSprite>().SetSprite(sId);
	}

	public void CheckSpriteId()
	{
		gameObject.name = gameObject.GetComponent<tk2dSprite>().spriteId.ToString();
		value = gameObject.name;
	}

	public void HideBack()
	{
		if (!isHide) {
			AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
			isHide = true;
			// Picking a tile blocks the board's preview until ShowBack re-enables it.
			letterListController.isBtnActive = false;
			LeanTween.alpha (shirt, 0, 0.1f).setOnComplete (() => {
				Debug.Log(value);
				// A value of "1" is sent as "25"; every other id is sent unchanged.
				if (value == "1")
				{
					value = "25";
				}
				letterController.PutValue (value);

				// On a wrong entry the shirt fades back in, and isRight is reset here for the next
				// attempt.
				if (!letterController.isRight) {
					LeanTween.alpha (shirt, 1, 0.1f).setOnComplete (() => {
						letterController.isRight = true;
						isHide = false;
					});
				}
			});
		}
	}
}
