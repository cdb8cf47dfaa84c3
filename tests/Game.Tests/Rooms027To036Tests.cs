/*
 * Plays levels 027 to 036 from bare prefabs in the same way as the earlier room tests: fill the
 * prefab, load it with Play.Load, play on the clone, and finish with Play.Opened. Many objects
 * start with their collider, renderer or script off, or as hidden items. The later taps and drags
 * then assert that an earlier step made them touchable or visible. Hold and Shake add the long
 * press and the device shake that some rooms need.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Levels 027 to 036, each played to its open door as a player would.</summary>
public class Rooms027To036Tests
{
	/// <summary>A press held for the given seconds: the UI item sends OnDown on press and OnUp on release.</summary>
	static void Hold(GameObject room, string name, float seconds)
	{
		// Presses at the object's own screen position, then sends OnDown and OnUp directly, since
		// a plain press does not send them.
		GameObject go = room.Find(name);
		Assert.True(Engine.Press(go, Play.Screen(go.transform.position)));
		Engine.SendMessage(go, "OnDown");
		Engine.Run(seconds);
		Engine.Release(go);
		Engine.SendMessage(go, "OnUp");
		Engine.Step();
	}

	static void Shake()
	{
		// One frame with a strong upward pull stands for a shake; the reading then returns to (0,
		// -1, 0), a device at rest.
		Input.acceleration = new Vector3(0, 2.5f, 0);
		Engine.Step();
		Input.acceleration = new Vector3(0, -1, 0);
	}

	[Fact]
	public void Level027ChairAsideAndTheBearToTheGhost()
	{
		GameObject root = Play.Room(27);
		PickedItem bear = root.Item("Bear");
		// The bear and the chair start untouchable, so the later drag and Use also check that the
		// room turns them on in order.
		bear.collider.enabled = false;
		Door027Chair chair = root.Button<Door027Chair>("Chair");
		chair.transform.localPosition = new Vector3(-0.8f, -1.9f, 0);
		chair.collider.enabled = false;
		chair.controller = rc;
		chair.bearBody = bear.gameObject;
		Door027Gost gost = root.Button<Door027Gost>("Gost");
		gost.controller = rc;
		gost.chair = chair.gameObject;
		gost.bearHead = root.Add("BearHead");
		gost.bearHead.Add<Collider>().enabled = false;
		GameObject room = Play.Load(27);
		// Drags the chair from x -0.8 to x -2, then waits 1.1 seconds before the bear is used.
		room.Drag("Chair", new Vector3(-2, -1.9f, 0));
		Engine.Run(1.1f);
		room.Use("Bear");
		room.Tap("Gost", "TakeBear");
		Play.Opened(27);
	}

	[Fact]
	public void Level028BookOnTheShelfPulledDownAndTheKey()
	{
		GameObject root = Play.Room(28);
		root.Item("Book");
		Door028SlideBook slide = root.Button<Door028SlideBook>("Shelf");
		slide.transform.localPosition = new Vector3(-1.75f, -0.05f, 0);
		// The shelf's script and renderer start off and the key sits in a hidden box, so the book
		// has to be used on the shelf before it can be dragged down.
		slide.enabled = false;
		slide.controller = rc;
		slide.box = Hidden(root.Add("Box"));
		slide.box.Item("Key");
		slide.gameObject.Add<Renderer>().enabled = false;
		slide.gameObject.Add<Door028Book>().controller = rc;
		root.Button<Door028Controller>("Lock").controller = rc;
		GameObject room = Play.Load(28);
		room.Use("Book");
		room.Tap("Shelf", "ClickOnBook");
		// Pulls the shelf down by 0.45 from y -0.05.
		room.Drag("Shelf", new Vector3(-1.75f, -0.5f, 0));
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(28);
	}

	[Fact]
	public void Level029HammerHeldLongOnTheTester()
	{
		GameObject root = Play.Room(29);
		root.Item("Molot");
		Door029Dinamometr tester = root.Button<Door029Dinamometr>("Dinamometr");
		tester.controller = rc;
		tester.shaiba = root.Add("Shaiba");
		tester.key = Hidden(root.Item("Key").gameObject);
		root.Button<Door029Controller>("Lock").controller = rc;
		GameObject room = Play.Load(29);
		room.Use("Molot");
		// Holds the tester for 1.6 seconds with the hammer selected; the 0.8 seconds after the
		// hold give the key time to appear.
		Hold(room, "Dinamometr", 1.6f);
		Engine.Run(0.8f);
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(29);
	}

	[Fact]
	public void Level030FoodLuresTheRatTheRatGivesTheKey()
	{
		GameObject root = Play.Room(30);
		Door030Food food = root.Button<Door030Food>("Food");
		food.transform.localPosition = new Vector3(-1, -1.5f, 0);
		food.controller = rc;
		// The rat and key items start with their scripts disabled, so they can only be taken after
		// the food lures the rat.
		food.rat = root.Item("Rat", false).gameObject;
		food.rat.Add<tk2dSprite>();
		PickedItem key = root.Item("Key", false);
		key.gameObject.Add<tk2dSprite>();
		key.gameObject.Add<Door030Key>().controller = rc;
		root.Button<Door030Controller>("Lock").controller = rc;
		GameObject room = Play.Load(30);
		// Drags the food from x -1 to x 0, then waits 1.2 seconds for the rat.
		room.Drag("Food", new Vector3(0, -1.5f, 0));
		Engine.Run(1.2f);
		room.Use("Rat");
		room.Tap("Key", "ShowKey");
		Engine.Run(0.8f);
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(30);
	}

	[Fact]
	public void Level031RockAsideShakeShovelBoxKey()
	{
		GameObject root = Play.Room(31);
		Door031Rock rock = root.Button<Door031Rock>("Rock");
		rock.transform.localPosition = new Vector3(-1.5f, -2, 0);
		rock.controller = rc;
		rock.showel = root.Item("Showel", false).gameObject;
		Door031Showel showel = rock.showel.Add<Door031Showel>();
		showel.controller = rc;
		showel.enabled = false;
		Door031Box box = root.Button<Door031Box>("Box");
		box.gameObject.Add<Renderer>().enabled = false;
		box.boxPart = Hidden(root.Add("BoxPart"));
		box.key = Hidden(root.Item("Key").gameObject);
		root.Button<Door031Lock>("Lock").controller = rc;
		GameObject room = Play.Load(31);
		// Drags the rock from x -1.5 to x 0; a shake then frees the shovel, which was an item with
		// its script disabled.
		room.Drag("Rock", new Vector3(0, -2, 0));
		Engine.Run(0.3f);
		Shake();
		Engine.Run(0.5f);
		room.Use("Showel");
		room.Tap("Box", "ClickBox");
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(31);
	}

	[Fact]
	public void Level032CodeFreesTheItemsAndTheAxeCutsTheWire()
	{
		GameObject root = Play.Room(32);
		KeyboardController keypad = Keypad(root, "3517");
		Door032KeyboardButton opener = root.Button<Door032KeyboardButton>("KeyboardButton");
		opener.keyboardController = keypad;
		Door032Controller controller = root.Add<Door032Controller>();
		controller.keyboardController = keypad;
		controller.keyboard = opener.gameObject;
		tk2dUIDragItem plug = root.Button<tk2dUIDragItem>("Plug");
		// The plug's drag item starts disabled and the wire untouchable; entering 3517 on the
		// keypad has to free the plug before the drag works.
		plug.enabled = false;
		controller.items = new[] { plug.gameObject };
		Door032Wire wire = root.Button<Door032Wire>("Wire");
		wire.collider.enabled = false;
		wire.gameObject.Add<tk2dSprite>();
		wire.controller = rc;
		wire.doorController = controller;
		controller.wire = wire.gameObject;
		root.Item("Axe");
		GameObject room = Play.Load(32);
		room.Tap("KeyboardButton", "Clicked");
		Type(room, "3517");
		room.Drag("Plug", new Vector3(1, 1, 0));
		room.Use("Axe");
		room.Tap("Wire");
		Play.Opened(32);
	}

	[Fact]
	public void Level033ShakeOutThePaperTypeItAndEnterTheCode()
	{
		GameObject root = Play.Room(33);
		KeyboardController keypad = Keypad(root, "1945");
		Door033KeyboardButton opener = root.Button<Door033KeyboardButton>("KeyboardButton");
		opener.keyboardController = keypad;
		opener.controller = rc;
		opener.collider.enabled = false;
		Door033Controller controller = root.Add<Door033Controller>();
		controller.keyboardController = keypad;
		controller.keyboard = opener.gameObject;
		PickedItem paper = root.Item("PaperJank");
		// The paper starts untouchable, so Use below passes only after the shake has knocked it
		// out of the basket.
		paper.collider.enabled = false;
		Door033Basket basket = root.Add("Basket").Add<Door033Basket>();
		basket.controller = rc;
		basket.paper = paper.gameObject;
		Door033Typewriter typewriter = root.Button<Door033Typewriter>("Typewriter");
		typewriter.controller = rc;
		typewriter.keyboard = opener.gameObject;
		typewriter.paperIn = Hidden(root.Add("PaperIn"));
		typewriter.paperIn.Add<tk2dSprite>();
		typewriter.paperIn.Add<Door033Paper>();
		typewriter.paperOut = Hidden(root.Add("PaperOut"));
		GameObject room = Play.Load(33);
		Shake();
		Engine.Run(0.4f);
		room.Use("PaperJank");
		room.Tap("Typewriter");
		Transform paperIn = room.Find("PaperIn").transform;
		// The paper's scale is set by hand before the next frame, and the assert after it checks
		// that it is not rotated.
		paperIn.localScale = new Vector3(0.5f, 1, 1);
		Engine.Step();
		Assert.Equal(Vector3.zero, paperIn.localEulerAngles);
		room.Tap("Typewriter");
		room.Tap("KeyboardButton", "Clicked");
		Type(room, "1945");
		Play.Opened(33);
	}

	[Fact]
	public void Level034TiltTurnTheDialsPullTheLeverUseTheKey()
	{
		GameObject root = Play.Room(34);
		GameObject[] dials = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			dials[i] = root.Button<Door034Button>("Dial" + i).gameObject;
			dials[i].collider.enabled = false;
		}
		Door034Hand hand = root.Add("Hand").Add<Door034Hand>();
		hand.gameObject.Add<tk2dSprite>();
		hand.hand = hand.gameObject;
		hand.items = dials;
		hand.controller = rc;
		hand.actionHint = hand.gameObject.Add<Animator>();
		PickedItem item = root.Item("Key");
		Door034Key key = item.gameObject.Add<Door034Key>();
		key.controller = rc;
		key.hand = hand.gameObject;
		key.buttons = dials;
		Door034Lever lever = root.Button<Door034Lever>("Lever");
		lever.controller = rc;
		lever.buttons = dials;
		lever.hand = hand.gameObject;
		lever.key = Hidden(item.gameObject);
		GameObject room = Play.Load(34);
		// Tilting the device up and back for 1.6 seconds stands for the tilt the room waits for;
		// the dials start untouchable.
		Input.acceleration = new Vector3(0, 0.8f, -0.6f);
		Engine.Run(1.6f);
		Input.acceleration = new Vector3(0, -1, 0);
		// Turns Dial0 three times and Dial1 twice, with 0.3 seconds after each turn.
		foreach (string dial in new[] { "Dial0", "Dial0", "Dial0", "Dial1", "Dial1" }) {
			room.Tap(dial, "RotateButton");
			Engine.Run(0.3f);
		}
		// A zero-second hold is a press and release in the same run.
		Hold(room, "Lever", 0);
		Engine.Run(0.4f);
		room.Use("Key");
		// The door's UI item sends OpenThisDoor to its message target, the key.
		Engine.SendMessage(room.Find("Key"), "OpenThisDoor");
		Play.Opened(34);
	}

	[Fact]
	public void Level035PlusMinusMinus()
	{
		GameObject root = Play.Room(35);
		Door035Controller controller = root.Add<Door035Controller>();
		controller.controller = rc;
		controller.symbols = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			tk2dSprite sprite = root.Button<Door035Symbol>("Symbol" + i).gameObject.Add<tk2dSprite>();
			sprite.spriteNames = new List<string> { "Minus", "Empty", "Equal", "Question", "Plus" };
			sprite.SetSprite("Empty");
			controller.symbols[i] = sprite.gameObject;
		}
		GameObject room = Play.Load(35);
		// Taps Symbol0 twice and Symbol1 and Symbol2 once each; each symbol starts on Empty.
		foreach (string symbol in new[] { "Symbol0", "Symbol0", "Symbol1", "Symbol2" }) room.Tap(symbol, "ClickSymbol");
		Play.Opened(35);
	}

	[Fact]
	public void Level036ButtonThenBothHalvesDraggedOpen()
	{
		GameObject root = Play.Room(36);
		Door036LeftDoor left = root.Button<Door036LeftDoor>("LeftDoor");
		left.transform.localPosition = new Vector3(-1.2f, 0.15f, 0);
		left.controller = rc;
		// Both halves start with their scripts off, so the drags below pass only after the button
		// tap.
		left.enabled = false;
		Door036RightDoor right = root.Button<Door036RightDoor>("RightDoor");
		right.transform.localPosition = new Vector3(1.1f, 0.15f, 0);
		right.controller = rc;
		right.leftDoor = left.gameObject;
		right.enabled = false;
		GameObject[] doors = { left.gameObject, right.gameObject };
		Door036Button button = root.Button<Door036Button>("Button");
		button.controller = rc;
		button.doors = doors;
		Door036Controller controller = root.Add<Door036Controller>();
		controller.controller = rc;
		controller.doors = doors;
		GameObject room = Play.Load(36);
		room.Tap("Button");
		Engine.Run(0.2f);
		// Drags the left half from x -1.2 to -1.5 and the right half from x 1.1 to 1.5.
		room.Drag("LeftDoor", new Vector3(-1.5f, 0.15f, 0));
		room.Drag("RightDoor", new Vector3(1.5f, 0.15f, 0));
		Play.Opened(36);
	}
}
