/*
 * A click while the door is closed and the MetalDetector item is active consumes the item and
 * activates obj. It then disables its own collider, so it triggers only once.
 */
using UnityEngine;

public class Door022Activator : MonoBehaviour
{
    GameManager gameManager;
    public GameObject obj;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void Click()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            var activeItem = gameManager.GetInventoryController().GetActiveItem();
            if (activeItem != null && activeItem.gameObject.name.Equals("MetalDetector"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                obj.SetActive(true);
                base.collider.enabled = false;
            }
        }
    }
}
