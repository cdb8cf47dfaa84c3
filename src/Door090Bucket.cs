/*
 * Places the bucket in the scene. When the player uses an item named "BucketItem" while the door
 * is closed, the item leaves the inventory, this bucket is shown, the lever item becomes clickable
 * and this object stops accepting taps. Any other item, or none, does nothing.
 */
using UnityEngine;

public class Door090Bucket : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;
    public GameObject leverItem;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void AddedBucket()
    {
        if(gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem itm = gameManager.GetInventoryController().GetActiveItem();
            if(itm != null && itm.gameObject.name.Equals("BucketItem"))
            {
                controller.tutorialAnimator.SetInteger("State", 5);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                gameObject.renderer.enabled = true;
                leverItem.collider.enabled = true;
                // Both the collider and the component are turned off, so the bucket can be placed
                // only once.
                gameObject.collider.enabled = false;
                enabled = false;
            }
        }
    }
}
