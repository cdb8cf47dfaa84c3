/*
 * Handles the wood-splitting step of room 45 in two stages. Using FullWoodItem places both halves,
 * makes the axe clickable and sets State 8. Using Axe removes the axe from the inventory and
 * animates the halves apart.
 */
using UnityEngine;

public class Door045Wood : MonoBehaviour
{

    private GameManager gameManager;

    public GameObject leftWood, rightWood, axe, leftWoodWrapper, rightWoodWrapper;

    public RoomController controller;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ClickWoodWrapper()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem currentItem = gameManager.GetInventoryController().GetActiveItem();

            if (currentItem != null && currentItem.gameObject.name.Equals("FullWoodItem"))
            {
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                leftWood.SetActive(true);
                rightWood.SetActive(true);
                axe.collider.enabled = true;
                controller.tutorialAnimator.SetInteger("State", 8);
            }
            else if (currentItem != null && currentItem.gameObject.name.Equals("Axe"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                // The left half becomes clickable, with State 9, only after its 0.3 s rotation to
                // 90 degrees completes.
                LeanTween.rotateZ(leftWoodWrapper, 90, 0.3f).setOnComplete(() =>
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                    leftWood.collider.enabled = true;
                    controller.tutorialAnimator.SetInteger("State", 9);
                });
                // The right half rotates to -70 degrees and drops to local y -1.4 at the same
                // time, both over 0.4 s. Only the drop plays a sound when it finishes.
                LeanTween.rotateZ(rightWoodWrapper, -70, 0.4f);
                LeanTween.moveLocalY(rightWoodWrapper, -1.4f, 0.4f).setOnComplete(() =>
                { AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero); });
            }
        }
    }
}
