using UnityEngine;

/// <summary>
/// The inventory: a row of cells, each holding at most one picked item, and the cell selected by the player.
/// </summary>
public class InventoryController : MonoBehaviour
{
	public InventoryCell[] cells;
	private InventoryCell activeCell;

	public PickedItem GetActiveItem()
	{
		return activeCell ? activeCell.item : null;
	}

	public InventoryCell GetActiveCell()
	{
		return activeCell;
	}

	/// <summary>
	/// Drops from the cells every item that has left its cell, such as a thrown stone.
	/// </summary>
	public void CleanUp()
	{
		foreach (InventoryCell cell in cells) {
			if (cell.item && cell.item.transform.position != cell.transform.position) {
				cell.SetItem(null);
			}
		}
	}

	/// <summary>
	/// Puts the item into the first free cell; a full inventory leaves it where it is.
	/// </summary>
	public bool PutItem(PickedItem item)
	{
		foreach (InventoryCell cell in cells) {
			if (cell.item == null) {
				cell.SetItem(item);
				return true;
			}
		}
		return false;
	}

	public InventoryCell FindCell(PickedItem item)
	{
		foreach (InventoryCell cell in cells) {
			if (cell.item == item) {
				return cell;
			}
		}
		return null;
	}

	public void Select(InventoryCell cell)
	{
		activeCell = cell;
	}
}
