/*
 * Hidden at startup, this chest reacts to a click only while the door is closed and the Shovel is
 * the active item. It then swaps the lid sprite, moves the lid, reveals the stone, notifies the
 * Door022Door controller and disables itself.
 */
using UnityEngine;

public class Doo022Chest : MonoBehaviour
{
    GameManager gameManager;
    public tk2dSprite cap;
    public GameObject stone;
    public Door022Door controller;

    // Use this for initialization
    void Start()
    {
        stone.SetActive(false);
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        // Deactivated only after the GameManager lookup, so the chest stays hidden until something
        // else activates it.
        this.gameObject.SetActive(false);
    }

    void Click()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            var activeItem = gameManager.GetInventoryController().GetActiveItem();

            if (activeItem != null && activeItem.gameObject.name.Equals("Shovel"))
            {
                cap.SetSprite("Cap_opened");
                cap.transform.localPosition = new Vector3(-0.2717069f, 0.8081368f, 0);
                stone.SetActive(true);

                controller.ExtractShowel();

                this.enabled = false;
            }
        }
    }
}
