using UnityEngine;

/// <summary>
/// One cell of the inventory, tagged Cell1, Cell2 and so on. A held item sits on the cell's position.
/// </summary>
public class InventoryCell : MonoBehaviour
{
	public InventoryController inventory;
	public PickedItem item;

	public void SetItem(PickedItem newItem)
	{
		if (newItem == null && inventory.GetActiveCell() == this) {
			inventory.Select(null);
		}
		item = newItem;
		if (newItem) {
			newItem.transform.position = transform.position;
		}
	}

	/// <summary>
	/// Takes the active item out of the inventory; destroy removes its object, else it is only hidden.
	/// </summary>
	public void ExtractItem(bool destroy = false)
	{
		PickedItem extracted = item;
		SetItem(null);
		if (destroy) {
			Destroy(extracted.gameObject);
		} else {
			extracted.gameObject.SetActive(false);
		}
	}

	public void SetAsDeselected()
	{
		if (item) {
			item.Deselect();
		}
	}
}
