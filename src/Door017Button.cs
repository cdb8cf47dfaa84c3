/*
 * A keypad button that, when clicked while the door is closed, shows its symbol and sends its
 * value string to the Door017Controller.
 */
using UnityEngine;

public class Door017Button : tk2dUIBaseItemControl
{
    GameManager gameManager;
    public Door017Controller doorController;
    public string value;
    public GameObject symbol;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// Subscribing on enable and unsubscribing on disable means clicks are handled only while the
    /// component is active.
    /// </summary>
    void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnClick += Click;
        }
    }

    void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnClick -= Click;
        }
    }

    void Click()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            symbol.SetActive(true);
            doorController.enterPasswordChar(value);
        }
    }
}
