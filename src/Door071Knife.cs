/*
 * One rope that can be cut with the Knife while the door is closed. Each cut plays a sound, flips
 * the rope sprite, slides it and marks the rope used. It then asks the Door071Controller to check
 * both ropes before deselecting the knife.
 */
using UnityEngine;

public class Door071Knife : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public Door071Controller doorController;
    public bool isUsed;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void CutRopes()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem activePickedItem = gameManager.GetInventoryController().GetActiveItem();
            if (activePickedItem != null && activePickedItem.gameObject.name.Equals("Knife"))
            {
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                // The sign of scale.x picks the side. A negative scale becomes 1, moves to x 0.07
                // and sets the knife's stateOnSelect to 3; otherwise it becomes -1, moves to x
                // -0.07 and sets state 4.
                if (gameObject.GetComponent<tk2dSprite>().scale.x < 0f)
                {
                    gameObject.GetComponent<tk2dSprite>().scale = new Vector3(1, 1, 1);
                    LeanTween.moveLocal(gameObject, new Vector3(0.07f, -1.5f, -1), 0.5f);
                    activePickedItem.stateOnSelect = 3;
                }
                else
                {
                    gameObject.GetComponent<tk2dSprite>().scale = new Vector3(-1, 1, 1);
                    LeanTween.moveLocal(gameObject, new Vector3(-0.07f, -1.5f, -1), 0.5f);
                    activePickedItem.stateOnSelect = 4;
                }
                controller.tutorialAnimator.SetInteger("State", 2);
                gameObject.GetComponent<tk2dSprite>().SetSprite("RopesDown");
                isUsed = true;
                doorController.CheckRopes();
                activePickedItem.Deselect();
            }
        }
    }
}
