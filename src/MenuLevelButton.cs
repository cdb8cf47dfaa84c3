/*
 * One button in the levels grid. It shows its level name when that room is unlocked and within
 * MAX_ROOM, and the "@" placeholder otherwise. A click on an unlocked room while the door is
 * closed hides the levels menu and continues the game there.
 */
using UnityEngine;

public class MenuLevelButton : tk2dUIBaseItemControl
{	
	private GameManager gameManager;
	public string levelName;
	public int levelID;
	public tk2dTextMesh label;
	private GameObject sprite;
	public GameObject background;
	
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	void OnEnable()
	{
		// Subscribe to events for when the button is clicked
		if (uiItem) {
		 	if(PlayerPrefs.GetInt("Room" + levelName + "State", 0) == 1 && levelID <= gameManager.MAX_ROOM) {
				label.text = levelName;
			} else {
				label.text = "@";
			}
			uiItem.OnClick += Click;
		}
	}
	
	void OnDisable()
	{
		// Remove events for when the button is clicked
		if (uiItem) {
			uiItem.OnClick -= Click;
		}
		
	}
			
	void Click ()
	{
	
		if((gameManager.GetDoorState() == (int) DoorState.IsClosed)  && (PlayerPrefs.GetInt("Room" + levelName + "State", 0) == 1) && levelID <= gameManager.MAX_ROOM) {
			gameManager.menuController.HideLevelsMenu();
			// The name is built from the padded level name, so level 7 gives "Doors/Door007".
			gameManager.ContinueGame("Doors/Door" + levelName);
		}
	}
	
	void Update() {
		LockBack();
	}
	
	/// <summary>
	/// Runs every frame and depends only on the label, so any code that sets the label to "@" also
	/// greys the background and turns off the up-down button.
	/// </summary>
	public void LockBack() {
		if(label.text == "@") {
			background.GetComponent<tk2dSprite>().SetSprite("MenuLevelButtonDisabledBackground");
			gameObject.GetComponent<tk2dUIUpDownButton>().enabled = false;

		} else {
			background.GetComponent<tk2dSprite>().SetSprite("MenuLevelButtonBackground");
			gameObject.GetComponent<tk2dUIUpDownButton>().enabled = true;
		}
	}
}
