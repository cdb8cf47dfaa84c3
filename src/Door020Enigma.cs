/*
 * A click while the door is closed clears the tutorial state, opens the Door020MiniGame through
 * ToggleMiniGame and disables this component.
 */
using UnityEngine;

public class Door020Enigma : MonoBehaviour
{
    public Door020MiniGame controller;
    GameManager gameManager;
    public RoomController roomController;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void Clicked()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            roomController.tutorialAnimator.SetInteger("State", 0);
            controller.ToggleMiniGame();
            this.enabled = false;
        }
    }
}
