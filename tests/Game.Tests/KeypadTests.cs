/*
 * Tests room 4's keypad: the keyboard button toggles the keypad, the code 2471 hides it and opens
 * the door, and a wrong code reads ERROR, keeps the door closed and lets the next digit start a
 * new entry.
 */
using UnityEngine;
using Xunit;
using static Play;

public class KeypadTests
{
	/// <summary>Room 4 past its fire: the keyboard button shown, the keypad hidden, the code 2471.</summary>
	static GameObject Room()
	{
		GameObject root = Play.Room(4);
		RoomController controller = root.GetComponent<RoomController>();
		KeyboardController keypad = Keypad(root, "2471");
		Door004KeyboardButton opener = root.Button<Door004KeyboardButton>("KeyboardButton");
		opener.keyboardController = keypad;
		opener.controller = controller;
		root.Add<Door004KeyboardEventsHandler>().keyboardController = keypad;
		return Play.Load(4);
	}

	[Fact]
	public void Level004TheRightCodeOpensTheDoor()
	{
		GameObject room = Room();
		// Each tap toggles the keypad: shown, hidden, then shown again before the code is typed.
		room.Tap("KeyboardButton", null);
		Assert.True(room.Find("Keypad").activeSelf);
		room.Tap("KeyboardButton", null);
		Assert.False(room.Find("Keypad").activeSelf);
		room.Tap("KeyboardButton", null);
		Type(room, "2471");
		Assert.False(room.Find("Keypad").activeSelf);
		Play.Opened(4);
	}

	[Fact]
	public void AWrongCodeReadsErrorAndTheNextEntryStartsAfresh()
	{
		GameObject room = Room();
		room.Tap("KeyboardButton", null);
		Type(room, "2470");
		Assert.Equal("ERROR", room.Get<KeyboardController>("Keypad").currentValue);
		Assert.Equal((int) DoorState.IsClosed, Play.manager.GetDoorState());
		Type(room, "2");
		// The first digit after ERROR replaces it instead of appending, so 2 then 471 still makes
		// 2471.
		Assert.Equal("2", room.Get<KeyboardController>("Keypad").currentValue);
		Type(room, "471");
		Play.Opened(4);
	}
}
