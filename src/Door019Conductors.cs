/*
 * A pressable conductor for the door-closed state. Pressing it tells Door019Minigame that a lever
 * is held, and releasing it reports the lever let go. This lets the minigame count how many
 * conductors are held at once.
 */
using UnityEngine;

public class Door019Conductors : tk2dUIBaseItemControl
{
    GameManager gameManager;
    public Door019Minigame controller;
    public bool isClicked = false;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnDown += DoOnDown;
            uiItem.OnRelease += DoOnUp;
        }
    }

    void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnDown -= DoOnDown;
            uiItem.OnRelease -= DoOnUp;
        }
    }

    private void DoOnDown()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            controller.switchLeverOff();
        }
    }

    private void DoOnUp()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            controller.switchLeverOn();
        }
    }
}
