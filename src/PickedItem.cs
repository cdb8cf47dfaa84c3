using UnityEngine;

/// <summary>
/// An item the player can pick into the inventory, then select to use it. It starts disabled where the room
/// reveals it first; the tutorial hint shows the given state on pick-up, select and deselect.
/// </summary>
public class PickedItem : MonoBehaviour
{
	public int stateOnSelect;
	public int stateOnPickup;
	public int stateOnDeselect;
	private GameManager gameManager;

	void Awake()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Sent by the item's UI on a tap, or called by a room: picks the item up, or selects or deselects it.
	/// </summary>
	public void Click()
	{
		if (!enabled) {
			return;
		}
		InventoryController inventory = gameManager.GetInventoryController();
		InventoryCell cell = inventory.FindCell(this);
		if (cell == null) {
			if (inventory.PutItem(this)) {
				AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
				ShowState(stateOnPickup);
			}
		} else if (inventory.GetActiveCell() == cell) {
			Deselect();
		} else {
			inventory.Select(cell);
			ShowState(stateOnSelect);
		}
	}

	public void Deselect()
	{
		InventoryController inventory = gameManager.GetInventoryController();
		if (inventory.GetActiveItem() == this) {
			inventory.Select(null);
			ShowState(stateOnDeselect);
		}
	}

	/// <summary>
	/// Removes this held item from the inventory for good.
	/// </summary>
	public void DestroyItem()
	{
		InventoryCell cell = gameManager.GetInventoryController().FindCell(this);
		if (cell) {
			cell.SetItem(null);
		}
		Destroy(gameObject);
	}

	private void ShowState(int state)
	{
		RoomController room = GetComponentInParent<RoomController>();
		if (room) {
			room.tutorialAnimator.SetInteger("State", state);
		}
	}
}
