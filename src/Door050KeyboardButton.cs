/*
 * Keyboard key that shows or hides the on-screen keyboard through the shared KeyboardController,
 * but only while the door is closed.
 */
using UnityEngine;

// Attached to a tk2dUIItem
public class Door050KeyboardButton : tk2dUIBaseItemControl
{
    public KeyboardController keyboardController;
    private GameManager gameManager;
    public RoomController controller;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// Subscribing in OnEnable and removing the handler in OnDisable keeps one Clicked handler per
    /// enabled period.
    /// </summary>
    void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnClick += Clicked;
        }
    }
	
    void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnClick -= Clicked;
        }
    }

    public void Clicked()
    {
		if ( gameManager.GetDoorState() == (int) DoorState.IsClosed )
		{
			controller.tutorialAnimator.SetInteger("State", 0);
			AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);
        	keyboardController.ToggleKeyboard();
		}
    }
}
