/*
 * Exercises the inventory in room 3 by tapping items: picking into the first free cell, selecting
 * and deselecting, a wrong item on the lamp, extracting, destroying, cleanup of moved items and a
 * full inventory. Engine.Step and Engine.Run advance frames so that queued destroys and tweens
 * complete before the asserts.
 */
using UnityEngine;
using Xunit;

public class InventoryTests
{
	static InventoryController Inventory() { return Play.manager.GetInventoryController(); }

	/// <summary>
	/// Cells are tagged from Cell1, so Cell(1) is the position of cells[0].
	/// </summary>
	static Vector3 Cell(int n) { return GameObject.FindGameObjectWithTag("Cell" + n).transform.position; }

	/// <summary>Room 3 with its lamp, and the items given.</summary>
	static GameObject Room(params string[] items)
	{
		GameObject root = Play.Room(3);
		Door003Lamp lamp = root.Button<Door003Lamp>("Lamp");
		lamp.controller = root.GetComponent<RoomController>();
		lamp.lampLight = root.Add("LampLight");
		lamp.lampLight.SetActive(false);
		foreach (string item in items) root.Item(item);
		return Play.Load(3);
	}

	[Fact]
	public void PickingPutsTheItemInTheFirstFreeCellAndShowsItsHint()
	{
		GameObject room = Room("Cord", "Rag");
		room.Get<PickedItem>("Rag").stateOnPickup = 3;
		room.Tap("Rag");
		room.Tap("Cord");
		Assert.True(Cell(1) == room.Find("Rag").transform.position);
		Assert.True(Cell(2) == room.Find("Cord").transform.position);
		// The hint follows the last pick, Cord, whose stateOnPickup was not set, rather than Rag's
		// 3.
		Assert.Equal(0, room.Hint());
		room.Get<PickedItem>("Cord").stateOnSelect = 2;
		// Tapping an item already in a cell selects it: the hint becomes its stateOnSelect, 2, and
		// its cell, the second, becomes active.
		room.Tap("Cord");
		Assert.Equal((2, room.Get<PickedItem>("Cord")), (room.Hint(), Inventory().GetActiveItem()));
		Assert.Equal(Inventory().cells[1], Inventory().GetActiveCell());
	}

	[Fact]
	public void ADisabledItemIsNotPicked()
	{
		GameObject room = Room("Cord");
		room.Get<PickedItem>("Cord").enabled = false;
		room.Tap("Cord");
		Assert.Null(Inventory().cells[0].item);
	}

	[Fact]
	public void AWrongItemLeavesTheInventoryAsItWas()
	{
		GameObject room = Room("Rag");
		room.Use("Rag");
		room.Tap("Lamp");
		Assert.Equal(room.Get<PickedItem>("Rag"), Inventory().GetActiveItem());
		Assert.False(room.Find("LampLight").activeSelf);
	}

	[Fact]
	public void TheItemIsDeselectedByASecondTapByDeselectAndByItsCell()
	{
		GameObject room = Room("Cord");
		PickedItem cord = room.Get<PickedItem>("Cord");
		cord.stateOnDeselect = 7;
		room.Use("Cord");
		// A second tap on the selected item deselects it and sets the hint to stateOnDeselect, 7;
		// the later taps reselect it before Deselect and the cell's SetAsDeselected are each
		// tried.
		room.Tap("Cord");
		Assert.Null(Inventory().GetActiveItem());
		Assert.Equal(7, room.Hint());
		room.Tap("Cord");
		cord.Deselect();
		Assert.Null(Inventory().GetActiveItem());
		room.Tap("Cord");
		GameObject.FindGameObjectWithTag("Cell1").GetComponent<InventoryCell>().SetAsDeselected();
		Assert.Null(Inventory().GetActiveItem());
		Assert.Equal(cord, Inventory().cells[0].item);
	}

	[Fact]
	public void ExtractingConsumesTheItemInBothForms()
	{
		GameObject room = Room("Cord", "Rag");
		room.Use("Cord");
		Inventory().GetActiveCell().ExtractItem();
		Assert.False(room.Find("Cord").activeSelf);
		room.Use("Rag");
		// With true the item is destroyed rather than only hidden, and Engine.Step lets the queued
		// destroy happen before Find is checked.
		Inventory().GetActiveCell().ExtractItem(true);
		Engine.Step();
		Assert.Null(room.Find("Rag"));
		Assert.Null(Inventory().GetActiveItem());
		Assert.Equal(new PickedItem[] { null, null }, new[] { Inventory().cells[0].item, Inventory().cells[1].item });
	}

	[Fact]
	public void DestroyItemRemovesAHeldItemForGood()
	{
		GameObject room = Room("Cord", "Rag");
		room.Tap("Cord");
		room.Use("Rag");
		room.Get<PickedItem>("Cord").DestroyItem();
		Engine.Step();
		Assert.Null(Inventory().cells[0].item);
		Assert.Null(room.Find("Cord"));
		Assert.Equal(room.Get<PickedItem>("Rag"), Inventory().GetActiveItem());
	}

	[Fact]
	public void CleanUpDropsOnlyTheItemsThatLeftTheirCells()
	{
		GameObject room = Room("Stone", "Rag");
		room.Tap("Stone");
		room.Tap("Rag");
		// Stone tweens out of its cell over 0.5 s and CleanUp runs when it lands; 0.6 s covers
		// that, and Rag, still in its cell, stays.
		LeanTween.move(room.Find("Stone"), new Vector3(1.1f, 1.1f, -2f), 0.5f).setOnComplete(() => Inventory().CleanUp());
		Engine.Run(0.6f);
		Assert.Null(Inventory().cells[0].item);
		Assert.Equal(room.Get<PickedItem>("Rag"), Inventory().cells[1].item);
	}

	[Fact]
	public void AFullInventoryLeavesTheItemWhereItIs()
	{
		GameObject room = Room("A", "B", "C", "D", "E", "F");
		foreach (string item in new[] { "A", "B", "C", "D", "E", "F" }) room.Tap(item);
		// Five picks fill the inventory, so the sixth item stays at the origin and a further tap
		// selects nothing.
		Assert.True(room.Find("F").transform.position == Vector3.zero);
		room.Tap("F");
		Assert.Null(Inventory().GetActiveItem());
		room.Get<PickedItem>("A").DestroyItem();
		room.Tap("F");
		Assert.Equal(room.Get<PickedItem>("F"), Inventory().cells[0].item);
	}
}
