using UnityEngine;

public class MenuLevelsButton : tk2dUIBaseItemControl
{	
	public MenuController menuController;
	private GameManager gameManager;
	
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
			
	/// <summary>
	/// Opens the room grid only when the door state is 0, and triggers the inventory's
	/// MenuButtonShow animation.
	/// </summary>
	void Click()
	{
	
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
			menuController.ShowLevelsMenu();
			gameManager.inventoryAnimator.SetTrigger("MenuButtonShow");
		}
	}
}
