/*
 * Using the item named "Scroll" here while the door is closed removes it from the inventory and
 * plays a tick. It also shows this object's renderer, activates swipePart and sets tutorial State
 * 9.
 */
using UnityEngine;

public class Door044HalfScroll : MonoBehaviour
{
    private GameManager gameManager;

    public RoomController controller;

    public GameObject swipePart;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ShowHalfScroll()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem currentItem = gameManager.GetInventoryController().GetActiveItem();
            if (currentItem != null && currentItem.gameObject.name.Equals("Scroll"))
            {
                // The item is removed only after the name check, so any other active item is left
                // in the inventory.
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                gameObject.renderer.enabled = true;
                swipePart.SetActive(true);
                controller.tutorialAnimator.SetInteger("State", 9);
            }
        }
    }
}
