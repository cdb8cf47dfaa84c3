/*
 * Mounts the lever. Using an item named "LeverItem" while the door is closed takes it from the
 * inventory, shows the lever, enables the Door090RotateLever on this object so it can be cranked,
 * and disables this component. Any other item does nothing.
 */
using UnityEngine;

public class Dorr090Lever : MonoBehaviour {
    private GameManager gameManager;
    public RoomController controller;
    public GameObject lever;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void AddedLever()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem itm = gameManager.GetInventoryController().GetActiveItem();
            if (itm != null && itm.gameObject.name.Equals("LeverItem"))
            {
                controller.tutorialAnimator.SetInteger("State", 7);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                lever.SetActive(true);
                // Door090RotateLever must be on this same GameObject. Enabling it runs its
                // OnEnable, which attaches its press and release handlers when a uiItem is set.
                gameObject.GetComponent<Door090RotateLever>().enabled = true;
                enabled = false;
            }
        }
    }
}
