/*
 * Builds a bonfire from inventory items while the door is closed. Each of five named items (dry
 * grass, three woods and a stick) is taken from the active cell; its scene piece is shown, the
 * matching items entry is made clickable and the tutorial state moves on. Applying TorchItem
 * instead deselects it without removing it, shows the torch flame and disables this component.
 * After every call, Check sets isActive once all five pieces are visible, and Door073MakeFire
 * reads that flag before rubbing can start.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class Door073Bonfire : MonoBehaviour
{
    public RoomController controller;
    private GameManager gameManager;
    public GameObject wood1;
    public GameObject wood2;
    public GameObject wood3;
    public GameObject stick1;
    public GameObject dryGrass;
    public GameObject torchFlameItem;
    public GameObject torch;
    /// <summary>
    /// Indexed per piece: 0 to 2 are the woods, 3 the dry grass and 4 the stick. The array needs at
    /// least five entries, each with a collider.
    /// </summary>
    public GameObject[] items;
    public bool isActive;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    /// <summary>
    /// The checks are separate ifs on the same itm, but each tests a different name, so at most one
    /// matches per call. Check runs even when the door is not closed.
    /// </summary>
    public void MakeBonfire()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            // Null when nothing is selected, which is why every branch tests for it.
            PickedItem itm = gameManager.GetInventoryController().GetActiveItem();

            if (itm != null && itm.name.Equals("DryGrassItem"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem();
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                dryGrass.SetActive(true);
                items[3].collider.enabled = true;
                controller.tutorialAnimator.SetInteger("State", 7);
            }

            if (itm != null && itm.name.Equals("Wood1Item"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem();
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                wood1.SetActive(true);
                items[0].collider.enabled = true;
                controller.tutorialAnimator.SetInteger("State", 4);
            }

            if (itm != null && itm.name.Equals("Wood2Item"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem();
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                wood2.SetActive(true);
                items[1].collider.enabled = true;
                controller.tutorialAnimator.SetInteger("State", 5);
            }

            if (itm != null && itm.name.Equals("Wood3Item"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem();
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                wood3.SetActive(true);
                items[2].collider.enabled = true;
                controller.tutorialAnimator.SetInteger("State", 6);
            }

            if (itm != null && itm.name.Equals("Stick1Item"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem();
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                stick1.SetActive(true);
                items[4].collider.enabled = true;
                controller.tutorialAnimator.SetInteger("State", 8);

            }

            if
                (itm != null && itm.name
                    .Equals(
                        "TorchItem"))
            {
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
                itm.Deselect();
                // The torch stays in the inventory with stateOnSelect set to 10.
                itm.stateOnSelect = 10;
                controller.tutorialAnimator.SetInteger("State", 2);
                torchFlameItem.SetActive(true);
                torch.collider.enabled = true;
                // Turning off both this collider and this component ends further bonfire
                // interaction.
                collider.enabled = false;
                enabled = false;
            }
        }
        Check();
    }

    /// <summary>
    /// Only ever sets isActive to true and never clears it.
    /// </summary>
    void Check()
    {
        if (
           wood1.activeSelf && wood2.activeSelf && wood3.activeSelf && dryGrass.activeSelf && stick1.activeSelf)
        {
            isActive = true;
        }
    }
}
