/*
 * Breaks the clock glass. Using the CandleStick while the door is closed consumes it, shows the
 * broken sprite and the floor glass, and enables the weight's collider.
 */
using UnityEngine;

public class Door072Glass : MonoBehaviour
{
    public RoomController controller;
    private GameManager gameManager;
    public GameObject florGlass;
    public GameObject weight;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ClickGlass()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem activePickedItem = gameManager.GetInventoryController().GetActiveItem();
            if (activePickedItem != null && activePickedItem.gameObject.name.Equals("CandleStick"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndGlass, Vector3.zero);
                controller.tutorialAnimator.SetInteger("State", 4);
                gameObject.GetComponent<tk2dSprite>().SetSprite("BrokenGlassClock");
                florGlass.SetActive(true);
                weight.collider.enabled = true;
                // Its own collider and this script are disabled, leaving the weight as the next
                // clickable object.
                collider.enabled = false;
                this.enabled = false;
            }
        }
    }
}
