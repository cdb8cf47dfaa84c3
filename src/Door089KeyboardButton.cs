/*
 * Beeps and toggles the keyboard when this tk2d button is clicked, as long as the door state is
 * closed; once the door opens, clicks are ignored. OnEnable attaches the click handler and
 * OnDisable detaches it.
 */
using UnityEngine;

public class Door089KeyboardButton : tk2dUIBaseItemControl {
    public KeyboardController keyboardController;
    private GameManager gameManager;
    public RoomController controller;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void OnEnable()
    {
        // Skips subscribing when no uiItem is assigned.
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
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);
            keyboardController.ToggleKeyboard();
        }
    }
}
