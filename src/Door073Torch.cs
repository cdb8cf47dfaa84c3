/*
 * Lights the wall torch. With the door closed, TorchItem is accepted only once torchFlame is
 * active, which Door073Bonfire switches on. The item is consumed, this renderer and the flame are
 * shown, and the darkness fades out over half a second. Only after that fade is the button's
 * collider enabled and the tutorial moved to state 11.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class Door073Torch : MonoBehaviour
{
    public RoomController controller;
    private GameManager gameManager;
    public GameObject torchFlame;
    public GameObject flame;
    public GameObject darkness;
    public GameObject button;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ClickTorch()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem itm = gameManager.GetInventoryController().GetActiveItem();

            if (itm != null && itm.name.Equals("TorchItem") && torchFlame.activeSelf)
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem();
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndSnake, Vector3.zero);
                renderer.enabled = true;
                flame.SetActive(true);
                LeanTween.alpha(darkness, 0f, 0.5f).setOnComplete(()=>
                {
                    controller.tutorialAnimator.SetInteger("State", 11);
                    button.collider.enabled = true;
                });
                // Disabled at once, without waiting for the fade to finish.
                enabled = false;
            }
        }
    }
}
