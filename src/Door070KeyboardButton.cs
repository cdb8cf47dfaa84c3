/*
 * Toggles the keyboard with a beep when its tk2d button is clicked while the door is closed; the
 * handler is subscribed in OnEnable and removed in OnDisable.
 */
using UnityEngine;

public class Door070KeyboardButton : tk2dUIBaseItemControl
{
    public KeyboardController keyboardController;
    private GameManager gameManager;
    public RoomController controller;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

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
        // Each click toggles, so a second click closes the keyboard again.
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);
            keyboardController.ToggleKeyboard();
        }
    }
}
