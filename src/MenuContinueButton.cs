using UnityEngine;

public class MenuContinueButton : tk2dUIBaseItemControl
{
	private GameManager gameManager;
	public MenuController menuController;
			
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	void OnEnable()
	{
		// Subscribe to events for when the button is clicked
		if (uiItem) {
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
			
	void Click()
	{
	
		// LastOpenedRoomID reads 1 when unset, so a fresh install continues from the first room. A
		// value above MAX_ROOM makes Continue do nothing.
		if((gameManager.GetDoorState() == (int) DoorState.IsClosed)  && (PlayerPrefs.GetInt("LastOpenedRoomID", 1) <= gameManager.MAX_ROOM)) {
			menuController.HideMainMenu();
			gameManager.ContinueGame();
		}
	}
}
