/*
 * Builds the level select grid at start. It loads the RoomButton prefab, creates 100 copies as
 * children laid out four per row, gives each its padded name and numeric id, and sets its label to
 * the name or the "@" lock mark.
 */
using UnityEngine;

public class MenuLevelsContentController : MonoBehaviour {
	private GameManager gameManager;
	private Object buttonResource;
	
	void Start () {
	
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		
		buttonResource = Resources.Load("RoomButton");
		
		// 25 × 4 = 100 buttons with ids 1 to 100. row steps down by 1.1 and col steps right by
		// 1.1.
		for(int row = 0; row < 25; row++) {
			for(int col = 0; col < 4; col++) {
				GameObject button = Instantiate (buttonResource) as GameObject;
                // Parenting first makes the localPosition below relative to this content object.
                button.transform.parent = transform;
                button.transform.localPosition = new Vector3 (col * 1.1f - 1.66f, -row * 1.1f + 1.92f, 0.0f);
				// D3 zero-pads, so id 7 becomes "007" and 100 stays "100". Example: row 1, col 3
				// is id 8 at (1.64, 0.82).
				button.transform.FindChild("Label").GetComponent<tk2dTextMesh>().text = string.Format("{0, 3:D3}",row * 4 + col + 1);
				button.GetComponent<MenuLevelButton>().levelName = string.Format("{0, 3:D3}",row * 4 + col + 1);
				button.GetComponent<MenuLevelButton>().levelID = row * 4 + col + 1;
				
				// Uses the same unlock test as MenuLevelButton, needing a saved state of 1 and an
				// id within MAX_ROOM. Id 100 therefore shows "@" whenever MAX_ROOM is below 100,
				// even if its room was reached.
				if(PlayerPrefs.GetInt("Room" + button.GetComponent<MenuLevelButton>().levelName + "State", 0) == 1 && row * 4 + col + 1 <= gameManager.MAX_ROOM) {
					button.GetComponent<MenuLevelButton>().label.text = button.GetComponent<MenuLevelButton>().levelName;
				} else {
					button.GetComponent<MenuLevelButton>().label.text = "@";
				}
			}
		}
	}
}
