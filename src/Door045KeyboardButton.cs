/*
 * When clicked with the door closed, toggles the keyboard if barInOn is set; otherwise it plays
 * the error sound.
 */
using UnityEngine;

public class Door045KeyboardButton : MonoBehaviour
{
    public KeyboardController keyboardController;
    GameManager gameManager;

    public RoomController controller;
    /// <summary>
    /// barInOn stays false until Door045Valve sets it after the valve has been turned.
    /// </summary>
    public bool barInOn;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void Clicked()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            if (barInOn)
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                keyboardController.ToggleKeyboard();
            }
            else
                AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);

        }
    }
}
