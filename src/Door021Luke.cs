/*
 * A click while the door is closed and the Screwdriver is active shows fomka, switches to the
 * opened sprite and bumps the shared counter. The screwdriver is consumed once its second use is
 * counted.
 */
using UnityEngine;

public class Door021Luke : MonoBehaviour
{
    public GameObject fomka;
    public RoomController controller;

    GameManager gameManager;

    public Door021ExtractItem exctract;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void Click()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();

            if (activeItem != null && activeItem.gameObject.name.Equals("Screwdriver"))
            {
                fomka.SetActive(true);
                exctract.counter++;
                exctract.ExtractItem();
                GetComponent<tk2dSprite>().SetSprite("Luke_opened");
            }
        }
    }
}
