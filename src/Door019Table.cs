/*
 * Handles clicks on a table that is filled step by step. While the map is absent, clicking with
 * the Map item active consumes it, shows the map and enables the first on-table conductor's
 * collider. Once the map is shown, the Conductor_1 and Conductor_2 items are each consumed and
 * their conductors shown; Conductor_1 also enables the second on-table collider. With the map and
 * both conductors shown, the next click slides the minigame into view, updates the hint states and
 * disables the table's collider.
 */
using UnityEngine;

public class Door019Table : MonoBehaviour
{
    public RoomController controller;
    private GameManager gameManager;
    public GameObject map;

    public GameObject[] conductors;
    public GameObject[] conductorsOnTable;
    public GameObject miniGame;

    public Animator actionHint;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void Click()
    {
        // The map's active state decides the phase; this first branch runs only until the map is
        // placed.
        if (!map.activeSelf)
        {
            if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
            {
                PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();

                if (activeItem != null && activeItem.gameObject.name.Equals("Map"))
                {
                    controller.tutorialAnimator.SetInteger("State", 4);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    AudioSource.PlayClipAtPoint(gameManager.sndTick, new Vector3(0, 0, 0));
                    map.SetActive(true);
                    conductorsOnTable[0].collider.enabled = true;
                }
            }
        }
        else
        {
            // map.activeSelf is already true in this branch. Both conductors must be placed before
            // the minigame opens, and this path does not check the door state.
            if (map.activeSelf
                && conductors[0].activeSelf
                && conductors[1].activeSelf)
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                LeanTween.moveLocalX(miniGame, 0, 1f).setOnComplete(() =>
                {
                    actionHint.SetInteger("ActionHint", 1);
                    controller.tutorialAnimator.SetInteger("State", 6);
                });
                // The collider is disabled at once, before the slide finishes, so the minigame
                // cannot be opened twice.
                base.collider.enabled = false;
            }
            else
            {
                if (map.activeSelf)
                {
                    if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
                    {
                        PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
                        if (activeItem != null && activeItem.gameObject.name.Equals("Conductor_1"))
                        {
                            controller.tutorialAnimator.SetInteger("State", 5);
                            gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                            AudioSource.PlayClipAtPoint(gameManager.sndTick, new Vector3(0, 0, 0));
                            conductors[0].SetActive(true);
                            conductorsOnTable[1].collider.enabled = true;
                        }
                        else
                        {
                            // Conductor_2 is accepted without changing the tutorial state or
                            // enabling another collider.
                            if (activeItem != null && activeItem.gameObject.name.Equals("Conductor_2"))
                            {
                                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                                AudioSource.PlayClipAtPoint(gameManager.sndTick, new Vector3(0, 0, 0));
                                conductors[1].SetActive(true);
                            }
                        }
                    }
                }
            }
        }
    }
}
