/*
 * Plays levels 002 to 022 from their bare prefabs. Each test fills the prefab from Play.Room with
 * the room's scripts, items and hidden objects, and wires their fields by hand. Play.Load then
 * loads it as a level button would, and the test plays the solution on the returned clone with
 * taps, drags, item use, tilt and frame time. Most tests end with Play.Opened, which waits for the
 * open door and checks that the next room is unlocked and saved and that no errors were logged.
 * The others assert on the object a step reveals or an item it uses up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

public class Rooms002To022Tests
{
	/// <summary>A sprite with its collection (names in id order, comma-separated) showing the given one.</summary>
	static tk2dSprite Sprite(GameObject go, string names, string shown)
	{
		// Names are split on commas and keep their order, so "CandleOff,Candle" gives CandleOff id
		// 0 and Candle id 1; empty entries only pad ids so that a name lands at a given index.
		tk2dSprite sprite = go.Add<tk2dSprite>();
		sprite.spriteNames = new List<string>(names.Split(','));
		sprite.SetSprite(shown);
		return sprite;
	}

	[Fact]
	public void Level002TheStoneBreaksTheVaseAndShowsTheKey()
	{
		GameObject root = Play.Room(2);
		Door002Vase vase = root.Button<Door002Vase>("Vase");
		vase.gameObject.Add<tk2dSprite>();
		vase.controller = rc;
		// The key is an item held inactive, so seeing it active later shows that breaking the vase
		// revealed it.
		vase.key = Hidden(root.Item("Key").gameObject);
		root.Item("Stone");
		GameObject room = Play.Load(2);
		// Use taps twice, picking the stone up and then selecting it, so the vase tap below counts
		// as using the stone.
		room.Use("Stone");
		room.Tap("Vase");
		Assert.True(room.Find("Key").activeSelf);
		// Play.Find returns null once the stone is gone, which shows the vase used it up.
		Assert.Null(room.Find("Stone"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void Level003TheCordLightsTheLampAndTheButtonOpens()
	{
		GameObject root = Play.Room(3);
		Door003Lamp lamp = root.Button<Door003Lamp>("Lamp");
		lamp.controller = rc;
		lamp.lampLight = Hidden(root.Add("LampLight"));
		Door003Button button = root.Button<Door003Button>("Button");
		button.gameObject.Add<tk2dSprite>();
		button.controller = rc;
		root.Item("Cord");
		GameObject room = Play.Load(3);
		room.Use("Cord");
		room.Tap("Lamp");
		Assert.True(room.Find("LampLight").activeSelf);
		room.Tap("Button");
		Play.Opened(3);
	}

	[Fact]
	public void Level005TheWindowClosedTheFiveCandlesLitOpen()
	{
		GameObject root = Play.Room(5);
		Door005Controller candles = root.Add<Door005Controller>();
		candles.controller = rc;
		candles.candle = new GameObject[5];
		Door005CloseWindow window = root.Button<Door005CloseWindow>("Window");
		window.window = window.gameObject;
		window.controller = rc;
		for (int i = 0; i < 5; i++) {
			Door005OnCandle candle = root.Button<Door005OnCandle>("Candle" + i);
			Sprite(candle.gameObject, "CandleOff,Candle", "CandleOff");
			candle.window = window.gameObject;
			candle.controller = candles;
			candle.particle = Hidden(candle.gameObject.Add("Flame"));
			candles.candle[i] = candle.gameObject;
		}
		GameObject room = Play.Load(5);
		// Lighting a candle while the window is open leaves its flame hidden; the depth-first Find
		// reaches Candle0's Flame first because Candle0 was added first.
		room.Tap("Candle0", "setFireCandle");
		Assert.False(room.Find("Flame").activeSelf);
		room.Tap("Window", "CloseWindow");
		for (int i = 0; i < 5; i++) room.Tap("Candle" + i, "setFireCandle");
		Play.Opened(5);
	}

	[Fact]
	public void Level006TheCodeOnTheButtonsOpens()
	{
		GameObject root = Play.Room(6);
		Door006Controller lockpad = root.Add("Lock").Add<Door006Controller>();
		lockpad.validValue = "4213";
		lockpad.controller = rc;
		lockpad.buttons = new Door006Button[10];
		for (int i = 0; i < 10; i++) {
			Door006Button button = lockpad.gameObject.Button<Door006Button>("Digit" + i);
			button.gameObject.Add<tk2dSprite>();
			button.value = i.ToString();
			button.controller = lockpad;
			lockpad.buttons[i] = button;
		}
		GameObject room = Play.Load(6);
		// A stray 5 is pressed before 4213, so the door still opens when a wrong digit comes
		// before the valid code.
		foreach (char c in "54213") room.Tap("Digit" + c);
		Play.Opened(6);
	}

	[Fact]
	public void Level007SwipeTheGiftCutItOpenAndUseTheKey()
	{
		GameObject root = Play.Room(7);
		Door007SwipeGift swipe = root.Button<Door007SwipeGift>("Gift");
		// The gift starts at x 1.74 and is dragged to x 0 below; the half second after the drag
		// gives the game time to act on the swipe.
		swipe.transform.localPosition = new Vector3(1.74f, -2.35f, -1);
		swipe.gameObject.Add<tk2dSprite>();
		swipe.controller = rc;
		swipe.actionHint = root.Add("ActionHint").Add<Animator>();
		Door007OpenGift gift = swipe.gameObject.Add<Door007OpenGift>();
		gift.gift = swipe.gameObject;
		gift.controller = rc;
		gift.key = Hidden(root.Item("Key").gameObject);
		root.Item("Scissors");
		// The keyhole has only a UI item and no script; Send taps it and then sends OpenDoor to
		// the gift, as the item's message target would.
		root.Add("Keyhole").Add<tk2dUIItem>();
		GameObject room = Play.Load(7);
		room.Drag("Gift", new Vector3(0, -2.35f, -1));
		Engine.Run(0.5f);
		room.Use("Scissors");
		room.Tap("Gift", "OpenGift");
		room.Use("Key");
		Send(room, "Keyhole", "Gift", "OpenDoor");
		Play.Opened(7);
	}

	[Fact]
	public void Level008ButtonsOneAndThreeLightEveryLamp()
	{
		GameObject root = Play.Room(8);
		Door008Controller panel = root.Add<Door008Controller>();
		panel.controller = rc;
		panel.lamps = new GameObject[6];
		panel.button = new GameObject[6];
		for (int i = 0; i < 6; i++) panel.lamps[i] = Hidden(root.Add("Lamp" + i));
		// Each string lists the lamps a button drives: button 1 drives lamps 0, 1 and 2 and button
		// 3 drives lamps 3, 4 and 5, so the two taps below reach all six lamps.
		string[] wiring = { "05", "012", "23", "345", "14", "50" };
		for (int i = 0; i < 6; i++) {
			Door008Button button = root.Button<Door008Button>("Button" + i);
			// The padding puts Button at id 0 and ButtonAction at id 9.
			Sprite(button.gameObject, "Button,,,,,,,,,ButtonAction", "Button");
			button.button = panel.button[i] = button.gameObject;
			button.controller = panel;
			button.lamps = Array.ConvertAll(wiring[i].ToCharArray(), c => panel.lamps[c - '0']);
		}
		GameObject room = Play.Load(8);
		room.Tap("Button1", "ActivityLamp");
		room.Tap("Button3", "ActivityLamp");
		Play.Opened(8);
	}

	[Fact]
	public void Level009TurnTheWheelAndPullTheLeverForEachPicture()
	{
		GameObject root = Play.Room(9);
		GameObject game = root.Add("Game");
		Door009Controller check = game.Add<Door009Controller>();
		Door009Wheel wheel = game.Button<Door009Wheel>("Wheel");
		Door009Lever lever = game.Button<Door009Lever>("Lever");
		Sprite(lever.gameObject, "LeverBottom,LeverUp", "LeverBottom");
		Func<string, GameObject> picture = name => {
			GameObject go = game.Add(name);
			// Ids: Panda 5, PandaOff 6, Coconut 7, CoconutOff 8, Cake 10, RabbitOff 12, Rabbit 14,
			// CakeOff 15; each picture starts on its Off sprite.
			Sprite(go, ",,,,,Panda,PandaOff,Coconut,CoconutOff,,Cake,,RabbitOff,,Rabbit,CakeOff", name + "Off");
			return go;
		};
		check.panda = wheel.panda = picture("Panda");
		check.cocount = wheel.cocount = picture("Coconut");
		check.rabbit = wheel.rabbit = picture("Rabbit");
		check.cake = wheel.cake = picture("Cake");
		check.wheel = wheel.wheel = wheel.gameObject;
		check.lever = lever.lever = lever.gameObject;
		check.game = game;
		check.controller = wheel.controller = rc;
		lever.controller = check;
		lever.wheelController = wheel;
		GameObject room = Play.Load(9);
		room.Tap("Wheel", "Right");
		Engine.Run(0.5f);
		// The first right turn moves the tutorial panel to hint 2.
		Assert.Equal(2, room.Hint());
		// Each letter turns the wheel left or right and waits half a second for the turn; each dot
		// presses and releases the lever, once per picture in four groups.
		foreach (char c in "L.RL.LR.LLRL.") {
			if (c == '.') {
				room.Tap("Lever", "OnDown");
				room.Tap("Lever", "OnRelease");
			} else {
				room.Tap("Wheel", c == 'L' ? "Left" : "Right");
				Engine.Run(0.5f);
			}
		}
		Play.Opened(9);
	}

	[Fact]
	public void Level010AShakeDropsTheWeightThatSmashesTheBox()
	{
		GameObject root = Play.Room(10);
		Door010Controller shake = root.Add<Door010Controller>();
		shake.roomController = rc;
		shake.actionHint = root.Add("ActionHint").Add<Animator>();
		GameObject weight = shake.weight = Hidden(root.Add("Weight"));
		weight.Add<Collider>();
		Door010Box box = root.Add("Box").Add<Door010Box>();
		box.gameObject.Add<Collider>();
		box.weight = weight;
		box.weight_info = weight.Add<Door010Weight>();
		box.sprite = box.gameObject.Add<tk2dSprite>();
		box.key = Hidden(root.Item("Key").gameObject);
		GameObject room = Play.Load(10);
		// One frame with a strong sideways and downward pull stands for a shake, then the value
		// goes back to a device at rest.
		Input.acceleration = new Vector3(0.5f, -2.5f, 0);
		Engine.Step();
		Input.acceleration = new Vector3(0, -1, 0);
		Assert.True(room.Find("Weight").activeSelf);
		// The weight has no physics to fall, so the box gets its trigger call directly, with the
		// weight's collider as argument.
		Engine.SendMessage(room.Find("Box"), "OnTriggerEnter", room.Find("Weight").collider);
		Engine.Step();
		Assert.True(room.Find("Key").activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void Level016BothPiecesDraggedIntoPlaceOpen()
	{
		GameObject root = Play.Room(16);
		Door016Controller puzzle = root.Add<Door016Controller>();
		puzzle.controller = rc;
		puzzle.pieces = new Door016Pazzle[2];
		for (int i = 0; i < 2; i++) {
			Door016Pazzle piece = puzzle.pieces[i] = root.Button<Door016Pazzle>("Piece" + i);
			// Piece 0 starts at (2, -2) and piece 1 at (2, 0); their places are at (-1, 0) and
			// (-1, 1).
			piece.transform.localPosition = new Vector3(2, 2 * i - 2, -1);
			piece.place = root.Add("Place" + i);
			piece.place.transform.localPosition = new Vector3(-1, i, 0);
			piece.endPosition = new Vector3(-1, i, -1);
			piece.controller = puzzle;
		}
		GameObject room = Play.Load(16);
		// Dropped 0.2 off its place on each axis; door state 0 afterwards shows that one placed
		// piece is not enough.
		room.Drag("Piece0", new Vector3(-1.2f, 0.2f, -1));
		Assert.Equal(0, Play.manager.GetDoorState());
		// Dropped 0.2 and 0.1 off place 1, and this completes the puzzle.
		room.Drag("Piece1", new Vector3(-0.8f, 1.1f, -1));
		Play.Opened(16);
	}

	[Fact]
	public void Level017ThePasswordOnTheButtonsOpens()
	{
		GameObject root = Play.Room(17);
		Door017Controller pad = root.Add<Door017Controller>();
		pad.validPassword = "3142";
		pad.controller = rc;
		pad.symbols = new GameObject[4];
		pad.buttons = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			Door017Button button = root.Button<Door017Button>("Button" + (i + 1));
			button.value = (i + 1).ToString();
			button.doorController = pad;
			button.symbol = pad.symbols[i] = Hidden(root.Add("Symbol" + (i + 1)));
			pad.buttons[i] = button.gameObject;
		}
		GameObject room = Play.Load(17);
		// A null message taps the button without sending a named message.
		foreach (char c in "3142") room.Tap("Button" + c, null);
		Play.Opened(17);
	}

	[Fact]
	public void Level018TurnTheContactsToFixTheWire()
	{
		GameObject root = Play.Room(18);
		Door018Wire wire = root.Button<Door018Wire>("Wire");
		wire.gameObject.Add<tk2dSprite>();
		wire.wire = wire.gameObject;
		wire.roomController = rc;
		wire.particle = root.Add("Sparks");
		wire.gameBoard = root.Add("Board");
		// The board sits at y 6; ShowBoard and the 0.8 s after it leave time for it to come into
		// view before its contacts are tapped.
		wire.gameBoard.transform.localPosition = new Vector3(0, 6, 0);
		wire.lamps = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			wire.lamps[i] = Hidden(root.Add("Lamp" + i));
			wire.lamps[i].Add<tk2dSprite>();
			wire.lamps[i].Add<Door018BlinkLamp>();
		}
		Door018Controller board = wire.gameBoard.Add<Door018Controller>();
		board.wireController = wire;
		board.contact = new GameObject[7];
		for (int i = 0; i < 7; i++) {
			Door018Contacts contact = wire.gameBoard.Button<Door018Contacts>("Contact" + i);
			contact.controller = board;
			board.contact[i] = contact.gameObject;
		}
		GameObject room = Play.Load(18);
		room.Tap("Wire", "ShowBoard");
		Engine.Run(0.8f);
		// Contact0 is set a hundredth of a degree off zero before the puzzle is solved.
		room.Find("Contact0").transform.localEulerAngles = new Vector3(0, 0, -0.01f);
		// Taps contact 1 twice, contact 3 once, and contacts 5 and 6 three times each, with a
		// fifth of a second after each tap for the turn.
		foreach (char c in "113555666") {
			room.Tap("Contact" + c, "RotateContact");
			Engine.Run(0.2f);
		}
		Play.Opened(18);
	}

	[Fact]
	public void Level019MapAndConductorsOnTheTableThenHoldBothLevers()
	{
		GameObject root = Play.Room(19);
		Door019Table table = root.Button<Door019Table>("Table");
		table.controller = rc;
		table.actionHint = root.Add("ActionHint").Add<Animator>();
		table.map = Hidden(table.gameObject.Add("PlacedMap"));
		table.conductors = new[] { Hidden(table.gameObject.Add("Placed1")), Hidden(table.gameObject.Add("Placed2")) };
		table.conductorsOnTable = new[] { root.Item("Conductor_1").gameObject, root.Item("Conductor_2").gameObject };
		// These conductors begin untouchable; Tap asserts that a touch reaches its target, so
		// using them below also checks that the map step made them touchable.
		foreach (GameObject item in table.conductorsOnTable) item.collider.enabled = false;
		root.Item("Map");
		GameObject game = table.miniGame = root.Add("MiniGame");
		game.transform.localPosition = new Vector3(6, 0, 0);
		Door019Minigame mini = game.Add<Door019Minigame>();
		mini.animator = game.Add<Animator>();
		mini.actionHint = table.actionHint;
		mini.controller = rc;
		mini.door = rc.door.gameObject;
		mini.conductors = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			Door019Conductors lever = game.Button<Door019Conductors>("Lever" + i);
			lever.controller = mini;
			mini.conductors[i] = lever.gameObject;
		}
		GameObject room = Play.Load(19);
		room.Use("Map");
		room.Tap("Table");
		room.Use("Conductor_1");
		room.Tap("Table");
		room.Use("Conductor_2");
		room.Tap("Table");
		// The fourth tap on the table comes after the map and both conductors are placed; the
		// second of running after it leaves time for the mini game to appear.
		room.Tap("Table");
		Engine.Run(1);
		// Both levers are pressed in the same frame and held through 6.2 seconds of running, with
		// no release.
		Assert.True(Engine.Press(room.Find("Lever0"), Vector2.zero) && Engine.Press(room.Find("Lever1"), Vector2.zero));
		Engine.Run(6.2f);
		Play.Opened(19);
	}

	[Fact]
	public void Level020TheEnigmaSpellsOpen()
	{
		GameObject root = Play.Room(20);
		GameObject game = root.Add("MiniGame");
		game.Add<Animator>();
		Door020MiniGame mini = game.Add<Door020MiniGame>();
		mini.validValue = "OPEN";
		mini.controller = rc;
		mini.letter = game.Add("Display").Add<tk2dTextMesh>();
		Door020Enigma enigma = root.Button<Door020Enigma>("Enigma");
		enigma.controller = mini;
		enigma.roomController = rc;
		// Buttons exist for the letters N, O, P and E; tapping them in the order O, P, E, N spells
		// the valid value.
		foreach (char c in "NOPE") {
			Door020EnigmaButoon button = game.Button<Door020EnigmaButoon>("Letter" + c);
			button.controller = mini;
			button.thisLetter = c.ToString();
		}
		GameObject room = Play.Load(20);
		room.Tap("Enigma", "Clicked");
		Engine.Run(0.7f);
		foreach (char c in "OPEN") room.Tap("Letter" + c);
		Play.Opened(20);
	}

	[Fact]
	public void Level021ScrewdriverSwitchesHatchAndCrowbar()
	{
		GameObject root = Play.Room(21);
		Door021Bag bag = root.Button<Door021Bag>("Bag");
		bag.sprite = bag.gameObject.Add<tk2dSprite>();
		bag.controller = rc;
		bag.screwdriver = Hidden(root.Item("Screwdriver").gameObject);
		Door021ExtractItem extract = root.Add<Door021ExtractItem>();
		Door021VoltageShield shield = root.Button<Door021VoltageShield>("Shield");
		shield.sprite = shield.gameObject.Add<tk2dSprite>();
		shield.controller = rc;
		shield.exctract = extract;
		GameObject panel = shield.miniGame = root.Add("Panel");
		panel.transform.localPosition = new Vector3(6, 0, 0);
		Door021Minigame mini = panel.Add<Door021Minigame>();
		mini.controller = rc;
		mini.switches = new Door021Switch[3];
		for (int i = 0; i < 3; i++) {
			Door021Switch s = mini.switches[i] = panel.Button<Door021Switch>("Switch" + i);
			s.positions = new[] { Vector3.zero, new Vector3(0, 0, 90), new Vector3(0, 0, 180) };
			// Switch 1 is valid at position 2 and the others at position 1; the tap string below
			// taps switch 1 twice and the other two once each.
			s.validPosition = i == 1 ? 2 : 1;
			s.controller = mini;
		}
		Door021Luke luke = root.Button<Door021Luke>("Luke");
		luke.gameObject.Add<tk2dSprite>();
		// The hatch starts untouchable; tapping it later passes only if the switch panel has
		// turned its collider on.
		luke.collider.enabled = false;
		luke.controller = rc;
		luke.exctract = extract;
		luke.fomka = Hidden(root.Item("Fomka").gameObject);
		Door021Door door = root.Button<Door021Door>("LockedDoor");
		door.controller = rc;
		mini.door = door.gameObject;
		mini.luke = luke.gameObject;
		GameObject room = Play.Load(21);
		room.Tap("Bag");
		Engine.Run(0.9f);
		room.Use("Screwdriver");
		room.Tap("Shield");
		room.Tap("Shield");
		Engine.Run(1);
		foreach (char c in "0112") room.Tap("Switch" + c);
		Engine.Run(2.6f);
		room.Tap("Luke");
		// The screwdriver is gone after the hatch tap, so opening the hatch used it up.
		Assert.Null(room.Find("Screwdriver"));
		room.Use("Fomka");
		room.Tap("LockedDoor");
		Play.Opened(21);
	}

	[Fact]
	public void Level022TheDetectorFindsTheChestTheShovelOpensItOnTheStone()
	{
		GameObject root = Play.Room(22);
		Doo022Chest chest = root.Button<Doo022Chest>("Chest");
		chest.controller = rc.door.gameObject.Add<Door022Door>();
		chest.cap = chest.gameObject.Add("Cap").Add<tk2dSprite>();
		chest.stone = root.Item("Stone").gameObject;
		root.Button<Door022Activator>("Sand").obj = chest.gameObject;
		root.Item("MetalDetector");
		root.Item("Shovel");
		GameObject room = Play.Load(22);
		// Neither chest nor stone was hidden in the prefab, so their being inactive after loading
		// comes from the room's own start-up.
		Assert.False(room.Find("Chest").activeSelf || room.Find("Stone").activeSelf);
		room.Use("MetalDetector");
		room.Tap("Sand");
		room.Use("Shovel");
		room.Tap("Chest");
		Assert.True(room.Find("Stone").activeSelf);
		// The shovel is used up when the chest opens.
		Assert.Null(room.Find("Shovel"));
		Assert.Empty(Engine.errors);
	}
}
