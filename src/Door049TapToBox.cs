/*
 * Breaking a box with the Hummer while the door is closed. The box sprite becomes broken, its
 * front part and the saw inside appear, and the box stops taking clicks.
 */
using UnityEngine;

public class Door049TapToBox : MonoBehaviour
{
    private GameManager gameManager;
    public GameObject saw;
    public GameObject boxFirstPlan;
    private GameObject inventoryCell;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	// On clicked object
    public void BrokenBox()
    {
        // The cell is looked up on every click, before any checks.
        inventoryCell = GameObject.FindGameObjectWithTag("Cell1");

		if (gameManager.GetDoorState () == (int) DoorState.IsClosed)
		{
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Hummer"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndBlow, Vector3.zero);
                    // The Hummer is not consumed, only deselected, so it stays available for
                    // BlowHammer in Door049OpenLock. Only the cell tagged Cell1 is deselected, not
                    // necessarily the active cell.
                    inventoryCell.GetComponent<InventoryCell>().SetAsDeselected();

                    gameObject.GetComponent<tk2dSprite>().SetSprite("BrokenBoxBottom");
                    boxFirstPlan.SetActive(true);
                    saw.SetActive(true);
                    gameObject.collider.enabled = false;

                    this.enabled = false;
                }
            }
		}
    }
}
