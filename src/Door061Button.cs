/*
 * A wall button that plays a click, swaps each listed stone's sprite, notifies the button
 * controller and sends its value to the door controller as one password character.
 */
using UnityEngine;
public class Door061Button : MonoBehaviour {

	private GameManager gameManager;

	public Door061Controller buttonController;

	public GameObject[] stones;

	public string value;

	public Door061Controller doorController;

	private int switches = 1;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ActivityStone()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);

		foreach (GameObject stone in stones) {
			// A stone currently showing sprite id 1 switches to LightenBrick, and any other stone
			// switches to BrickInWall.
			if (stone.GetComponent<tk2dSprite>().spriteId == 1)
			{
				stone.GetComponent<tk2dSprite>().SetSprite("LightenBrick");

			} else {
				stone.GetComponent<tk2dSprite>().SetSprite("BrickInWall");
			}
		}
		buttonController.ControlButton();

		doorController.enterPasswordChar(value);

	}
}
