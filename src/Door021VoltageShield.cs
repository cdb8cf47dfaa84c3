/*
 * A two-stage click handler. The first successful click, made with the Screwdriver active and the
 * door closed, opens the shield, bumps the shared counter and plays a tick. Any later click clears
 * the hint, slides the minigame into view, sets hint state 6 when it arrives and disables this
 * collider.
 */
using UnityEngine;

public class Door021VoltageShield : MonoBehaviour
{
    public RoomController controller;

    GameManager gameManager;
    public tk2dSprite sprite;

    public GameObject miniGame;

    bool isShieldOpened = false;

    public Door021ExtractItem exctract;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void Click()
    {
        if (!isShieldOpened)
        {

            if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
            {
                PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();

                if (activeItem != null && activeItem.gameObject.name.Equals("Screwdriver"))
                {
                    sprite.SetSprite("VoltageShield_opened");
                    isShieldOpened = true;
                    exctract.counter++;
                    exctract.ExtractItem();
                    AudioSource.PlayClipAtPoint(gameManager.sndTick, new Vector3(0, 0, 0));
                }
            }
        }
        else
        {
            // Always true in this branch. The collider is disabled at once so the slide starts
            // only once.
            if (isShieldOpened)
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                LeanTween.moveLocalX(miniGame, 0, 1f).setOnComplete(() =>
                                                                    {
                    controller.tutorialAnimator.SetInteger("State", 6);
                });
                gameObject.collider.enabled = false;
            }
        }
    }
}
