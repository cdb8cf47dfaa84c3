/*
 * Shooting this object with the Gun item breaks it. The gun is consumed, glass sounds play, the
 * broken ceiling vase appears, and this object is hidden.
 */
using UnityEngine;

public class Door047Shot : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject brokenSilingVase;
    public GameObject brokenVaseOnBottom;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void Shot()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Gun"))
                {
                    // The gun leaves the inventory here, so only one shot is possible.
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                    AudioSource.PlayClipAtPoint(gameManager.sndGlass, Vector3.zero);
                    AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);
                    AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);

                    controller.tutorialAnimator.SetInteger("State", 6);

                    brokenSilingVase.SetActive(true);

                    // The object is hidden and the script disabled after the broken vase is shown,
                    // so the scene never has both visible at once.
                    gameObject.SetActive(false);
                    this.enabled = false;
                }
            }
        }
    }
}
