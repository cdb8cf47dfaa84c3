/*
 * A candle holder. Using an item named Candle on it consumes the item and shows the placed candle.
 * Then the ghost fades in over 0.5 seconds, the picture slides down to y = -1.3, a tick plays, and
 * the tutorial state is set to 7.
 */
using UnityEngine;
using System;

public class Door052CandlePlase : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject ghost;
    public GameObject picture;
    public GameObject candle;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void PutCandle()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Candle"))
                {
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    controller.tutorialAnimator.SetInteger("State", 0);

                    AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);

                    candle.SetActive(true);

                    // The picture moves only after the ghost fade has finished, so the whole
                    // sequence takes about 1 second.
                    LeanTween.alpha(ghost, 1, 0.5f).setOnComplete(() => 
                    {
                        LeanTween.moveLocalY(picture, -1.3f, 0.5f).setOnComplete(() => 
                        {
                            AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                            controller.tutorialAnimator.SetInteger("State", 7);
                        });
                    });

                    // The collider is turned off at once, not when the animation ends, so no
                    // second tap can start the sequence again while it plays.
                    gameObject.collider.enabled = false;
                    this.enabled = false;
                }
            }
        }
    }
}
