using UnityEngine;
using Xunit;

public class KeypadTests
{
	/// <summary>Room 4 past its fire: the keyboard button shown, the keypad hidden, the code 2471.</summary>
	static GameObject Room()
	{
		GameObject root = Play.Room(4);
		RoomController controller = root.GetComponent<RoomController>();
		KeyboardController keypad = root.Add("Keypad").Add<KeyboardController>();
		keypad.validValue = "2471";
		for (int key = 0; key < 10; key++) {
			KeyboardButton button = keypad.gameObject.Button<KeyboardButton>("Key" + key);
			button.value = key.ToString();
			button.keyboardController = keypad;
		}
		keypad.gameObject.SetActive(false);
		Door004KeyboardButton opener = root.Button<Door004KeyboardButton>("KeyboardButton");
		opener.keyboardController = keypad;
		opener.controller = controller;
		root.Add<Door004KeyboardEventsHandler>().keyboardController = keypad;
		return Play.Load(4);
	}

	static void Type(GameObject room, string code)
	{
		foreach (char c in code) room.Tap("Key" + c);
	}

	[Fact]
	public void Level004TheRightCodeOpensTheDoor()
	{
		GameObject room = Room();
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
		Assert.Equal("2", room.Get<KeyboardController>("Keypad").currentValue);
		Type(room, "471");
		Play.Opened(4);
	}
}
