/*
 * Plays levels 037 to 046 through to an open door. Each test builds the level's objects under the
 * root from Play.Room and points the door scripts' fields at those objects and at one another. It
 * then calls Play.Load and drives the loaded room with taps, item uses, drags, swipes and
 * accelerometer readings before Play.Opened. Setup works on the root's components directly, while
 * every later step finds objects by name in the loaded room, so the names given here are what the
 * steps rely on. The Engine.Run pauses between steps give timed effects in the level time to
 * finish before the next input.
 */
using UnityEngine;
using Xunit;
using static Play;

public class Rooms037To046Tests
{
	/// <summary>
	/// A flat, screen-up reading of one g along -z; tests put Input.acceleration back to this after
	/// a shake or tilt so later steps see a device at rest.
	/// </summary>
	static readonly Vector3 Rest = new Vector3(0, 0, -1);

	/// <summary>
	/// Gives a jolt for exactly one Engine.Step: the z reading goes from -1 to -2.5, 2.5 times the
	/// magnitude of Rest, and is set back before returning so later steps do not see it.
	/// </summary>
	static void Shake()
	{
		Input.acceleration = new Vector3(0, 0, -2.5f);
		Engine.Step();
		Input.acceleration = Rest;
	}

	/// <summary>One finger from the middle of the screen, moved by (dx, dy) px and lifted.</summary>
	static void Swipe(float dx, float dy)
	{
		// Both points share the start (320, 480), so Swipe(0, 200) runs from (320, 480) to (320,
		// 680).
		Vector2 a = new Vector2(320, 480), b = new Vector2(320 + dx, 480 + dy);
		// Each phase gets its own step, so a script reading Input.touches once per frame sees
		// Began, Moved and Ended in that order.
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = a } };
		Engine.Step();
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = b } };
		Engine.Step();
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = b } };
		Engine.Step();
		// Clearing the touches keeps the Ended touch from being read again on the next step.
		Input.touches = new Touch[0];
	}

	[Fact]
	public void Level037TheSnakeHidesAndTheCodeOpensTheDoor()
	{
		GameObject root = Play.Room(37);
		// One keypad coded 3719 goes to both the keypad button and the events handler, so the
		// typed code and the handler work on the same controller.
		KeyboardController pad = Keypad(root, "3719");
		root.Button<Door037Snake>("Snake");
		root.Button<Door037KeyboardButton>("KeyboardButton").keyboardController = pad;
		root.Add<Door037KeyboardEventsHandler>().keyboardController = pad;
		GameObject room = Play.Load(37);
		room.Tap("Snake", "ClickOnSnake");
		// The keypad is opened only once the snake object is inactive, waited for rather than
		// given a fixed delay.
		Play.Until(() => !room.Find("Snake").activeSelf);
		room.Tap("KeyboardButton", null);
		Type(room, "3719");
		Play.Opened(37);
	}

	[Fact]
	public void Level038TheLeverOpensTheSafeAndItsKeyTheDoor()
	{
		GameObject root = Play.Room(38);
		Door038CrackWall wall = root.Button<Door038CrackWall>("Wall");
		wall.gameObject.Add<tk2dSprite>();
		wall.controller = rc;
		wall.safe = Hidden(root.Add("Safe"));
		wall.safe.Add<tk2dSprite>();
		wall.lever = root.Item("LeverItem", false).gameObject;
		Door038Lever lever = root.Button<Door038Lever>("Lever");
		lever.controller = rc;
		// Shares the wall's safe object, so the lever acts on the safe that the cracks uncover.
		lever.safe = wall.safe;
		lever.safeDoor = Hidden(root.Add("SafeDoor"));
		lever.key = Hidden(root.Item("Key").gameObject);
		// The place for the lever holds the hidden Lever button itself, the same object later
		// tapped with ClickLeverDown and ClickLeverUp.
		root.Button<Door038PlaceForLever>("LeverPlace").lever = Hidden(lever.gameObject);
		root.Button<Door038OpenDoor>("Lock").controller = rc;
		GameObject room = Play.Load(38);
		// Three CrackWall taps come before the lever item is used.
		for (int i = 0; i < 3; i++) room.Tap("Wall", "CrackWall");
		room.Use("LeverItem");
		room.Tap("LeverPlace", "MakeLever");
		room.Tap("Lever", "ClickLeverDown");
		room.Tap("Lever", "ClickLeverUp");
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(38);
	}

	[Fact]
	public void Level039TheLitLighterUncoversTheButton()
	{
		GameObject root = Play.Room(39);
		Door039DrugBox box = root.Button<Door039DrugBox>("Box");
		// The box starts at x -1; the drag later moves it 0.5 to the right along y -2.2.
		box.transform.localPosition = new Vector3(-1, -2.2f, 0);
		box.controller = rc;
		box.lightBulb = Shut(root.Item("LightBulb"));
		Door039Light socket = root.Button<Door039Light>("Socket");
		socket.gameObject.Add<Renderer>().enabled = false;
		socket.controller = rc;
		socket.wireItem = Shut(root.Item("WirePart"));
		Door039Wire wire = root.Button<Door039Wire>("Wire");
		wire.gameObject.Add<tk2dSprite>();
		wire.controller = rc;
		wire.lever = Shut(root.Item("LeverItem"));
		Door039Wheel wheel = root.Button<Door039Wheel>("Wheel");
		wheel.controller = rc;
		wheel.lever = Hidden(wheel.gameObject.Add("WheelLever"));
		wheel.lighting = root.Add("Lighting");
		wheel.lightOnLighter = root.Add("Flame");
		wheel.lightOnLighter.Add<tk2dSprite>().color = new Color(1, 1, 1, 0);
		wheel.buttonCover = root.Add("Cover");
		Door039OpenThisDoor button = root.Button<Door039OpenThisDoor>("Button");
		button.controller = rc;
		wheel.button = Shut(button);
		GameObject room = Play.Load(39);
		// After the drag, 0.6 s passes before the light bulb is used.
		room.Drag("Box", new Vector3(-0.5f, -2.2f, 0));
		Engine.Run(0.6f);
		room.Use("LightBulb");
		room.Tap("Socket", "EnableLightBulb");
		room.Use("WirePart");
		room.Tap("Wire", "MakeWire");
		room.Use("LeverItem");
		room.Tap("Wheel", "EnableLeverOnWheel");
		// The wheel is pressed and held for 2 s of game time, then released by sending OnUpClick
		// straight to it rather than through another tap.
		room.Tap("Wheel", "OnDownClick");
		Engine.Run(2);
		Engine.SendMessage(room.Find("Wheel"), "OnUpClick");
		// Waits for the button's collider to come on instead of assuming a set delay.
		Play.Until(() => room.Find("Button").collider.enabled);
		room.Tap("Button", "OpenThisDoor");
		Play.Opened(39);
	}

	[Fact]
	public void Level040TheRagPlugsTheTapAndTheWaterLiftsTheKey()
	{
		GameObject root = Play.Room(40);
		Door040Tap tap = root.Button<Door040Tap>("Tap");
		tap.controller = rc;
		tap.tap = Shut(root.Button<tk2dSprite>("Spout"));
		PickedItem rag = root.Item("Rag", false);
		rag.transform.localPosition = new Vector3(1.35f, 0.55f, 0);
		Door040Rag drag = rag.gameObject.Add<Door040Rag>();
		drag.uiItem = rag.GetComponent<tk2dUIItem>();
		drag.controller = rc;
		// The rag's drag script and the tap share one Spout sprite, so the rag is dragged onto the
		// object the tap drives.
		drag.tap = tap.tap;
		tap.rag = Shut(rag);
		tap.tile = root.Add("Tile");
		tap.duck = root.Add("Duck");
		tap.waterRoundDuck = Hidden(root.Add("DuckRipple"));
		tap.plug = Shut(root.Button<tk2dSprite>("Plug"));
		tap.waterRoundPlug = Hidden(root.Add("PlugRipple"));
		tap.key = Shut(root.Item("Key"));
		tap.water = root.Add("Water");
		root.Button<Door040OpenThisDoor>("Lock").controller = rc;
		GameObject room = Play.Load(40);
		room.Tap("Tap", "OpenWater");
		// The rag starts at (1.35, 0.55) and is dragged 0.55 straight down to y 0, then has 0.6 s
		// before it is used.
		room.Drag("Rag", new Vector3(1.35f, 0, 0));
		Engine.Run(0.6f);
		room.Use("Rag");
		// LockTip comes after the rag is used on the spout, and the key is used only after that.
		Send(room, "Spout", "Tap", "LockTip");
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(40);
	}

	[Fact]
	public void Level041TheMendedPickBreaksTheRocksOverTheKey()
	{
		GameObject root = Play.Room(41);
		// One pick head, hidden and shut, is given to both the plank and the cart script, so both
		// refer to the same object.
		GameObject head = Hidden(Shut(root.Item("PickHead")));
		Door041Plank plank = root.Button<Door041Plank>("Plank");
		plank.transform.localPosition = new Vector3(-1.34f, -2.57f, -3);
		plank.controller = rc;
		plank.pick = head;
		Door041ShakePhone cart = root.Add("Cart").Add<Door041ShakePhone>();
		cart.gameObject.Add<tk2dSprite>();
		cart.controller = rc;
		cart.plankHead = head;
		cart.plank = Shut(plank);
		Door041Pick broken = root.Button<Door041Pick>("BrokenPick");
		broken.controller = rc;
		broken.pick = Hidden(root.Item("Pick").gameObject);
		Door041Rock rocks = root.Button<Door041Rock>("Rocks");
		rocks.rock1 = root.Add("Rock1");
		rocks.rock2 = root.Add("Rock2");
		rocks.key = Shut(root.Item("Key"));
		root.Button<Door041OpenThisDoor>("Lock").controller = rc;
		GameObject room = Play.Load(41);
		// The shake comes first; the plank then moves 0.26 left, from x -1.34 to -1.6, and has 1.1
		// s before the head is used.
		Shake();
		room.Drag("Plank", new Vector3(-1.6f, -2.57f, -3));
		Engine.Run(1.1f);
		// The head mends the broken pick, and the mended Pick item is then used on the rocks,
		// which are tapped twice.
		room.Use("PickHead");
		room.Tap("BrokenPick", "ClickOnPick");
		room.Use("Pick");
		room.Tap("Rocks", "ClickOnRocks");
		room.Tap("Rocks", "ClickOnRocks");
		// 0.6 s passes after the second rock tap before the key is used.
		Engine.Run(0.6f);
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(41);
	}

	[Fact]
	public void Level042TheFallenIcicleMeltsOffTheKey()
	{
		GameObject root = Play.Room(42);
		Door042TapIcicle bottom = root.Button<Door042TapIcicle>("IcicleBottom");
		bottom.gameObject.Add<tk2dSprite>();
		bottom.controller = rc;
		bottom.key = Shut(root.Item("Key"));
		bottom.key.Add<tk2dSprite>();
		Door042ShakePhone icicle = root.Add("Icicle").Add<Door042ShakePhone>();
		icicle.controller = rc;
		// The icicle's shake script holds the bottom icicle hidden; after the shake and 0.6 s the
		// bottom is tapped.
		icicle.icicleBottom = Hidden(bottom.gameObject);
		root.Button<Door042openThisDoor>("Lock").controller = rc;
		GameObject room = Play.Load(42);
		Shake();
		Engine.Run(0.6f);
		// The press on the bottom icicle lasts 3.1 s of game time before IcicleOnUp is sent
		// directly to release it.
		room.Tap("IcicleBottom", "IcicleOnDown");
		Engine.Run(3.1f);
		Engine.SendMessage(room.Find("IcicleBottom"), "IcicleOnUp");
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(42);
	}

	[Fact]
	public void Level043FourSwipesOpenTheDoor()
	{
		GameObject root = Play.Room(43);
		Door043Hint hint = root.Add("Hint").Add<Door043Hint>();
		hint.controller = rc;
		hint.animator = hint.gameObject.Add<Animator>();
		// Each 200 px swipe below is four times this 50 px distance.
		hint.dragDistance = 50;
		hint.validValue = "3142";
		// The entered value starts empty, so the four swipes alone make up what is compared with
		// 3142.
		hint.currentValue = "";
		Play.Load(43);
		// Up, down, right and left, in that order; Play.Opened follows with no other input.
		Swipe(0, 200);
		Swipe(0, -200);
		Swipe(200, 0);
		Swipe(-200, 0);
		Play.Opened(43);
	}

	[Fact]
	public void Level044TheOpenedScrollShowsTheButtonsOfTheCode()
	{
		GameObject root = Play.Room(44);
		Door044Controller code = root.Add("Code").Add<Door044Controller>();
		code.controller = rc;
		code.validValue = "2413";
		code.buttons = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// Button i is named B(i+1) and carries the value i+1, so the name B2 matches the value
			// 2 and the code 2413 can be tapped by its digits.
			Door044Button button = root.Button<Door044Button>("B" + (i + 1));
			button.gameObject.Add<tk2dSprite>();
			button.nameSprite = "Pressed";
			button.value = (i + 1).ToString();
			button.doorController = code;
			// The same array goes to the swipe part, so both scripts refer to these four buttons.
			code.buttons[i] = Shut(button);
		}
		Door044HalfScroll half = root.Button<Door044HalfScroll>("HalfScroll");
		half.gameObject.Add<Renderer>().enabled = false;
		half.gameObject.Add<tk2dSprite>();
		half.controller = rc;
		Door044SwipeScroll swipe = root.Button<Door044SwipeScroll>("SwipePart");
		// The swipe part starts at y 1.4 and is later dragged 0.4 down to y 1.
		swipe.transform.localPosition = new Vector3(-1.85f, 1.4f, -2);
		swipe.controller = rc;
		swipe.scroll = half.gameObject;
		swipe.buttons = code.buttons;
		half.swipePart = Hidden(swipe.gameObject);
		// The Scroll item is created with nothing wired to it; it is used before ShowHalfScroll.
		root.Item("Scroll");
		GameObject room = Play.Load(44);
		room.Use("Scroll");
		room.Tap("HalfScroll", "ShowHalfScroll");
		room.Drag("SwipePart", new Vector3(-1.85f, 1, -2));
		// Each digit is a DownButton tap followed by ReleaseButton sent straight to the same
		// button.
		foreach (char c in "2413") {
			room.Tap("B" + c, "DownButton");
			Engine.SendMessage(room.Find("B" + c), "ReleaseButton");
		}
		Play.Opened(44);
	}

	[Fact]
	public void Level045TheSteamSetsTheBarometersAndTheCodeOpensTheDoor()
	{
		GameObject root = Play.Room(45);
		KeyboardController pad = Keypad(root, "1845");
		// In this level the keypad object gets a collider of its own.
		pad.gameObject.Add<Collider>();
		Door045Controller main = root.Add<Door045Controller>();
		main.keyboardController = pad;
		main.keyboard = pad.gameObject;
		Door045KeyboardButton opener = root.Button<Door045KeyboardButton>("KeyboardButton");
		opener.keyboardController = pad;
		opener.controller = rc;
		Door045Wood wood = root.Button<Door045Wood>("Log");
		wood.controller = rc;
		// Both halves start hidden and shut; the right half is also given to the oven as its right
		// wood item.
		wood.leftWood = Hidden(Shut(root.Item("LeftHalfWood")));
		wood.rightWood = Hidden(Shut(root.Item("RightHalfWood")));
		wood.axe = Shut(root.Item("Axe"));
		wood.leftWoodWrapper = root.Add("LeftWrapper");
		wood.rightWoodWrapper = root.Add("RightWrapper");
		root.Item("FullWoodItem");
		Door045Oven oven = root.Button<Door045Oven>("Oven");
		oven.controller = rc;
		oven.leftWood = Hidden(root.Add("LeftInOven"));
		oven.rightWood = Hidden(root.Add("RightInOven"));
		oven.fire = Hidden(root.Add("Fire"));
		oven.matchBox = Shut(root.Item("MatchBox"));
		oven.rightWoodItem = wood.rightWood;
		oven.particles = Hidden(root.Add("Steam"));
		Door045Valve valve = root.Button<Door045Valve>("Valve");
		valve.controller = rc;
		valve.valve = opener;
		// Both steam particle systems sit under the oven's steam object, and the valve also holds
		// the two barometers.
		valve.particles = new[] { oven.particles.Add("Steam1").Add<ParticleSystem>(), oven.particles.Add("Steam2").Add<ParticleSystem>() };
		valve.barometrs = new[] { root.Add("Barometer1").Add<Door045Baromert>(), root.Add("Barometer2").Add<Door045Baromert>() };
		oven.valve = Shut(valve);
		GameObject room = Play.Load(45);
		room.Use("FullWoodItem");
		// The log is tapped twice: once after the full wood item and once after the axe, with 0.4
		// s before the halves are used.
		room.Tap("Log", "ClickWoodWrapper");
		room.Use("Axe");
		room.Tap("Log", "ClickWoodWrapper");
		Engine.Run(0.4f);
		// Each half and then the match box is used, each followed by one Oven tap.
		foreach (string item in new[] { "LeftHalfWood", "RightHalfWood", "MatchBox" }) {
			room.Use(item);
			room.Tap("Oven", "Oven");
		}
		// After 1 s the valve is pressed, and 1.5 s later the keypad button is clicked and 1845
		// typed.
		Engine.Run(1);
		room.Tap("Valve", "ValveDown");
		Engine.Run(1.5f);
		room.Tap("KeyboardButton", "Clicked");
		Type(room, "1845");
		Play.Opened(45);
	}

	[Fact]
	public void Level046FourFragmentsMendTheDoor()
	{
		GameObject root = Play.Room(46);
		Door046DoorController frame = root.Button<Door046DoorController>("Fragments");
		frame.controller = rc;
		frame.fragmentsWrapper = frame.gameObject;
		frame.doorFragments = new GameObject[4];
		// Four hidden slots, Slot0 to Slot3, under the fragments object, one for each fragment the
		// test adds.
		for (int i = 0; i < 4; i++) frame.doorFragments[i] = Hidden(frame.gameObject.Add("Slot" + i));
		frame.shake = root.Add("Lighter").Add<Door046ShakePhone>();
		frame.shake.controller = rc;
		// Fragment 2 sits with the lighter's shake script, fragment 3 with the fan and fragment 4
		// with the box the key opens; fragment 1 is a free item.
		frame.shake.fragmentOnLighter = Shut(root.Item("Fragment2"));
		Door046SlideFan fan = root.Button<Door046SlideFan>("Fan");
		fan.transform.localPosition = new Vector3(-1.5f, -1.7f, -2);
		fan.controller = rc;
		fan.fragmentOutFan = Shut(root.Item("Fragment3"));
		frame.fan = Shut(fan);
		PickedItem key = root.Item("Key");
		frame.key = key.gameObject.Add<Door046KeyForBox>();
		frame.key.roomController = rc;
		frame.key.box = root.Button<tk2dSprite>("Box").gameObject;
		frame.key.boxPart = Hidden(root.Add("BoxPart"));
		frame.key.fragmentOnBox = Hidden(root.Item("Fragment4").gameObject);
		Shut(key);
		root.Item("Fragment1");
		// Input.acceleration is static, so it is set to rest before Load, keeping the shake script
		// from starting on a reading left by an earlier test.
		Input.acceleration = Rest;
		GameObject room = Play.Load(46);
		room.Use("Fragment1");
		room.Tap("Fragments", "AddedFragment");
		Shake();
		Engine.Run(0.6f);
		room.Use("Fragment2");
		room.Tap("Fragments", "AddedFragment");
		// The fan moves 0.5 left, from x -1.5 to -2, with 1.1 s before fragment 3 is used.
		room.Drag("Fan", new Vector3(-2, -1.7f, -2));
		Engine.Run(1.1f);
		room.Use("Fragment3");
		room.Tap("Fragments", "AddedFragment");
		// A tilt rather than a jolt: (0, -0.7, -0.7) has a magnitude of about 0.99, close to
		// Rest's 1; it is held 1.6 s, then rest is held 0.6 s.
		Input.acceleration = new Vector3(0, -0.7f, -0.7f);
		Engine.Run(1.6f);
		Input.acceleration = Rest;
		Engine.Run(0.6f);
		room.Use("Key");
		// The key opens the box before the fourth fragment; AddedFragment is tapped once after
		// each of the four fragments.
		Send(room, "Box", "Key", "OpenBox");
		room.Use("Fragment4");
		room.Tap("Fragments", "AddedFragment");
		Play.Opened(46);
	}
}
