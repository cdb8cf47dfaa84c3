/*
 * Handles the oven step of room 45 through three inventory items. LeftHalfWood shows the left log,
 * makes rightWoodItem clickable and sets State 10. RightHalfWood shows the right log, makes the
 * match box clickable and sets State 12. MatchBox lights the fire, and one second later MakeSteam
 * shows the particles, makes the valve clickable and sets State 13. This method does not check the
 * order itself; the order comes from which objects have colliders enabled.
 */
using UnityEngine;

public class Door045Oven : MonoBehaviour
{

    private GameManager gameManager;

    public GameObject leftWood, rightWood, fire, matchBox, rightWoodItem, particles, valve;

    public RoomController controller;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void Oven()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem currentItem = gameManager.GetInventoryController().GetActiveItem();

            // These are separate if blocks, but currentItem is read once and the names differ, so
            // at most one block runs per click.
            if (currentItem != null && currentItem.gameObject.name.Equals("LeftHalfWood"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                leftWood.SetActive(true);
                rightWoodItem.collider.enabled = true;
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                controller.tutorialAnimator.SetInteger("State", 10);
            }

            if (currentItem != null && currentItem.gameObject.name.Equals("RightHalfWood"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                rightWood.SetActive(true);
                matchBox.collider.enabled = true;
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                controller.tutorialAnimator.SetInteger("State", 12);
            }

            if (currentItem != null && currentItem.gameObject.name.Equals("MatchBox"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndMatches, Vector3.zero);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                fire.SetActive(true);
                // Invoke finds MakeSteam by name after 1 s, so renaming it would break the steam
                // step without a compile error.
                Invoke("MakeSteam", 1);
            }

        }
    }

    private void MakeSteam()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndSnake, Vector3.zero);
        AudioSource.PlayClipAtPoint(gameManager.fireIgnite, Vector3.zero);
        particles.SetActive(true);
        // Enabling the valve's collider lets Door045Valve receive presses.
        valve.collider.enabled = true;
        controller.tutorialAnimator.SetInteger("State", 13);
    }
}
