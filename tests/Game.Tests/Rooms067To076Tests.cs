/*
 * Each test builds one room's objects under the root that Room returns and wires the door scripts'
 * fields to each other and to rc. It then calls Play.Load and plays the room only through the
 * object Load returns, finding parts by name. The test drives play with taps, item uses, engine
 * steps and assigned Input state, waiting on visible changes such as an enabled collider, an
 * active object, a moved transform or a Hint value. Play.Opened ends every test. Static Input
 * fields (touches, acceleration) are set by plain assignment, and a test sets each one it needs
 * just before the step that reads it.
 */
using UnityEngine;
using Xunit;
using static Play;

public class Rooms067To076Tests
{
	/// <summary>
	/// Adds a child called name under parent and gives it a tk2dSprite tinted white with the given
	/// alpha. Passing 0 makes the sprite start fully transparent, as with Glow, Darkness's siblings
	/// Dark and Light, and the ghost parts.
	/// </summary>
	static GameObject Sprite(GameObject parent, string name, float alpha = 1)
	{
		GameObject go = parent.Add(name);
		go.Add<tk2dSprite>().color = new Color(1, 1, 1, alpha);
		return go;
	}

	/// <summary>
	/// Replaces Input.touches with an array holding exactly one touch in the given phase; every
	/// other field of that touch keeps its default.
	/// </summary>
	static void Touches(TouchPhase phase) { Input.touches = new[] { new Touch { phase = phase } }; }

	[Fact]
	public void Level067ParrotFliesCannonAimedLoadedAndFiredDropsTheKey()
	{
		GameObject root = Room(67);
		Door067Perrot perrot = root.Button<Door067Perrot>("Perrot");
		perrot.gameObject.Add<tk2dSprite>();
		perrot.gameObject.Add<Door067PerrotSound>();
		Door067Cannon cannon = root.Button<Door067Cannon>("Cannon");
		Door067CannonFire fire = cannon.gameObject.Add<Door067CannonFire>();
		// The fire script is added disabled, and the test never enables it itself.
		fire.enabled = false;
		// Chained assignment gives the parrot, the cannon and its fire script the same rc.
		perrot.controller = cannon.controller = fire.controller = rc;
		perrot.perrot = perrot.gameObject;
		perrot.cannon = Shut(cannon);
		fire.ball = root.Add("CannonBall");
		fire.feather = root.Add("Feather");
		perrot.key = fire.key = root.Item("Key").gameObject;
		fire.matchbox = Shut(root.Item("MatchBox"));
		root.Item("Ball");
		root.Button<Door067OpenThisDoor>("Lock").controller = rc;
		GameObject room = Play.Load(67);
		room.Tap("Perrot", "PerrotFly");
		GameObject barrel = room.Find("Cannon");
		// The drag below is made on the barrel, so the test first waits for its collider to turn
		// on after the parrot flies.
		Play.Until(() => barrel.collider.enabled);
		// The press and drag use screen coordinates. The barrel is pressed at its own screen point
		// and stepped once, then dragged 150 screen units straight up and held for 0.6 s before
		// release.
		Vector2 at = Play.Screen(barrel.transform.position);
		Engine.Press(barrel, at);
		Engine.Step();
		Engine.Drag(barrel, new Vector2(at.x, at.y + 150));
		Engine.Run(0.6f);
		Engine.Release(barrel);
		// After the drag the barrel must sit at 300 degrees about z, compared after rounding to
		// one decimal place.
		Assert.Equal(300f, barrel.transform.eulerAngles.z, 1);
		// The ball is used on the cannon and then the match box, with a tap after each, so loading
		// comes before firing.
		room.Use("Ball");
		room.Tap("Cannon", "ClickOnCannon");
		room.Use("MatchBox");
		room.Tap("Cannon", "ClickOnCannon");
		// Waits for room.Hint() to report 6 before the key is used on the lock.
		Play.Until(() => room.Hint() == 6);
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(67);
	}

	[Fact]
	public void Level068GasThenThreePullsStartTheGeneratorAndTheLeverOpens()
	{
		GameObject root = Room(68);
		Door068Generator generator = root.Button<Door068Generator>("Generator");
		// The generator's Animator is added disabled, so the assertion after the three pulls
		// checks that the pulls enabled it.
		generator.gameObject.Add<Animator>().enabled = false;
		Door068Lever lever = root.Button<Door068Lever>("Lever");
		generator.controller = lever.controller = rc;
		generator.lever = Shut(lever);
		lever.display = Sprite(root, "Display");
		lever.glow = Sprite(root, "Glow", 0);
		root.Item("Gas");
		GameObject room = Play.Load(68);
		room.Use("Gas");
		room.Tap("Generator", "ClickOnGenerator");
		// Each pull sets a Began touch, taps OnDownButton, sets an Ended touch and steps once.
		// Every press is therefore seen to end before the next one starts.
		for (int pull = 0; pull < 3; pull++) {
			Touches(TouchPhase.Began);
			room.Tap("Generator", "OnDownButton");
			Touches(TouchPhase.Ended);
			Engine.Step();
		}
		Assert.True(room.Get<Animator>("Generator").enabled);
		room.Tap("Lever", "OnClick");
		Play.Opened(68);
	}

	[Fact]
	public void Level069CodeBreaksTheWindowBandageOnGlassMakesAKnifeForTheTap()
	{
		GameObject root = Room(69);
		// The keypad's code and the string typed later are the same "7315".
		KeyboardController pad = Keypad(root, "7315");
		Door069KeyboardButton tap = root.Button<Door069KeyboardButton>("Tap");
		tap.gameObject.Add<tk2dSprite>();
		Door069KeyboardEventsHandler handler = root.Add<Door069KeyboardEventsHandler>();
		Door069Knife knife = root.Button<Door069Knife>("Glass");
		tap.keyboardController = handler.keyboardController = pad;
		tap.controller = handler.controller = knife.controller = rc;
		handler.window = Hidden(root.Add("Window"));
		handler.glass = Hidden(knife.gameObject);
		handler.bandage = knife.bandage = Hidden(root.Item("Bandage").gameObject);
		knife.bandage.Add<tk2dSprite>();
		GameObject room = Play.Load(69);
		// A null message name: the tap is made without naming a message.
		room.Tap("Tap", null);
		Type(room, "7315");
		Engine.Run(0.3f);
		// The code is entered and 0.3 s pass, after which the keypad object must no longer be
		// active.
		Assert.False(room.Find("Keypad").activeSelf);
		room.Use("Bandage");
		room.Tap("Glass", "ClickGlass");
		room.Tap("Knife");
		room.Tap("Tap", null);
		Play.Opened(69);
	}

	[Fact]
	public void Level070TheRightCodeOpensTheDoor()
	{
		GameObject root = Room(70);
		KeyboardController pad = Keypad(root, "2580");
		Door070KeyboardButton button = root.Button<Door070KeyboardButton>("KeyboardButton");
		button.keyboardController = root.Add<Door070KeyboardEventsHandler>().keyboardController = pad;
		button.controller = rc;
		GameObject room = Play.Load(70);
		room.Tap("KeyboardButton", null);
		Type(room, "2580");
		Play.Opened(70);
	}

	[Fact]
	public void Level071KnifeCutsBothRopesTiltingLeftDropsTheKey()
	{
		GameObject root = Room(71);
		Door071Controller controller = root.Button<Door071Controller>("Lock");
		controller.controller = rc;
		Door071Knife[] ropes = new Door071Knife[2];
		for (int i = 0; i < 2; i++) {
			ropes[i] = root.Button<Door071Knife>("Rope" + (i + 1));
			// The scale's x is 1 - 2 * i, which gives 1 for Rope1 and -1 for Rope2, so the second
			// rope's sprite is mirrored.
			ropes[i].gameObject.Add<tk2dSprite>().scale = new Vector3(1 - 2 * i, 1, 1);
			ropes[i].controller = rc;
			ropes[i].doorController = controller;
		}
		controller.ropes1 = ropes[0];
		controller.ropes2 = ropes[1];
		Door071Tilt tilt = root.Add("LeftBoard").Add<Door071Tilt>();
		tilt.ropes = ropes[0];
		Door071TiltRight tiltRight = root.Add("RightBoard").Add<Door071TiltRight>();
		tiltRight.ropes = ropes[1];
		tilt.roomController = tiltRight.roomController = rc;
		tiltRight.key = Hidden(root.Item("Key").gameObject);
		root.Item("Knife");
		GameObject room = Play.Load(71);
		room.Use("Knife");
		room.Tap("Rope1", "CutRopes");
		room.Tap("Knife");
		room.Tap("Rope2", "CutRopes");
		// An acceleration of -1 on x stands for tilting the device left. It stays set while the
		// test waits for the key to become active.
		Input.acceleration = new Vector3(-1, 0, 0);
		Play.Until(() => room.Find("Key").activeSelf);
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(71);
	}

	[Fact]
	public void Level072CandleStickBreaksTheGlassPullingTheWeightBringsTheKey()
	{
		GameObject root = Room(72);
		Door072Weight weight = root.Button<Door072Weight>("Weight");
		// The weight starts at (-0.07, 0.5); the drag later moves it to y -0.7 at the same x, a
		// pull straight down of 1.2 units.
		weight.transform.localPosition = new Vector3(-0.07f, 0.5f, 0);
		Door072Glass glass = root.Button<Door072Glass>("Glass");
		glass.gameObject.Add<tk2dSprite>();
		glass.controller = weight.controller = rc;
		glass.weight = Shut(weight);
		glass.florGlass = Hidden(root.Add("FloorGlass"));
		weight.weight2 = root.Add("Weight2");
		weight.minArrow = root.Add("MinuteHand");
		weight.hourArrow = root.Add("HourHand");
		weight.bird = root.Add("Bird");
		weight.keyWrapper = root.Add("KeyWrapper");
		// The key's wrapper is turned 90 degrees about z before the key is created inside it.
		weight.keyWrapper.transform.localEulerAngles = new Vector3(0, 0, 90);
		weight.key = Shut(weight.keyWrapper.Item("Key"));
		root.Item("CandleStick");
		root.Button<Door072OpenThisDoor>("Lock").controller = rc;
		GameObject room = Play.Load(72);
		room.Use("CandleStick");
		room.Tap("Glass", "ClickGlass");
		room.Drag("Weight", new Vector3(-0.07f, -0.7f, 0));
		Play.Until(() => room.Find("Key").collider.enabled);
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(72);
	}

	[Fact]
	public void Level073BonfireBuiltAndLitTheTorchLightsTheWayOut()
	{
		GameObject root = Room(73);
		Door073Bonfire bonfire = root.Button<Door073Bonfire>("Bonfire");
		bonfire.wood1 = Hidden(root.Add("Wood1"));
		bonfire.wood2 = Hidden(root.Add("Wood2"));
		bonfire.wood3 = Hidden(root.Add("Wood3"));
		bonfire.stick1 = Hidden(root.Add("Stick1"));
		bonfire.dryGrass = Hidden(root.Add("DryGrass"));
		// The items array follows this order, which differs from the order of use below;
		// DryGrassItem is not in the array.
		string[] parts = { "Wood2Item", "Wood3Item", "Stick1Item", "Wood1Item", "Stick2Item" };
		bonfire.items = new GameObject[5];
		for (int i = 0; i < 5; i++) bonfire.items[i] = Shut(root.Item(parts[i]));
		root.Item("DryGrassItem");
		Door073MakeFire fire = bonfire.gameObject.Add<Door073MakeFire>();
		fire.bonfireController = bonfire;
		fire.flame = root.Add("Fire");
		fire.torchItem = Shut(root.Item("TorchItem"));
		Door073Torch torch = root.Button<Door073Torch>("Torch");
		torch.gameObject.Add<Renderer>().enabled = false;
		bonfire.torch = Shut(torch);
		bonfire.torchFlameItem = torch.torchFlame = Hidden(fire.torchItem.Add("TorchFlame"));
		torch.flame = Hidden(root.Add("TorchLight"));
		torch.darkness = Sprite(root, "Darkness");
		Door073OpenThisDoor exit = root.Button<Door073OpenThisDoor>("Button");
		torch.button = Shut(exit);
		bonfire.controller = fire.controller = torch.controller = exit.controller = rc;
		GameObject room = Play.Load(73);
		// Dry grass goes in first, followed by three woods and one stick, each used and then
		// tapped onto the bonfire.
		foreach (string part in new[] { "DryGrassItem", "Wood1Item", "Wood2Item", "Wood3Item", "Stick1Item" }) {
			room.Use(part);
			room.Tap("Bonfire", "MakeBonfire");
		}
		room.Use("Stick2Item");
		// With Stick2Item in use, a Moved touch is held while OnDownButton is tapped. It remains
		// until the torch item's collider turns on.
		Touches(TouchPhase.Moved);
		room.Tap("Bonfire", "OnDownButton");
		Play.Until(() => room.Find("TorchItem").collider.enabled);
		// Empties Input.touches so that no held touch carries over into the taps that follow.
		Input.touches = new Touch[0];
		room.Use("TorchItem");
		room.Tap("Bonfire", "MakeBonfire");
		room.Tap("TorchItem");
		room.Tap("Torch", "ClickTorch");
		Play.Until(() => room.Find("Button").collider.enabled);
		room.Tap("Button", "OpenThisDoor");
		Play.Opened(73);
	}

	[Fact]
	public void Level074LettingGoAsTheBladeFallsWinsTheKeyForTheLock()
	{
		GameObject root = Room(74);
		Door074Giliotin giliotin = root.Button<Door074Giliotin>("Giliotin");
		giliotin.blade = root.Add("Blade");
		// The blade starts at y 2.8, so the wait below for y under 2.8 means the blade has begun
		// to fall.
		giliotin.blade.transform.localPosition = new Vector3(0, 2.8f, 0);
		giliotin.blood = Hidden(Sprite(root, "Blood"));
		giliotin.text = Sprite(root, "Text");
		giliotin.hook = root.Add("Hook");
		giliotin.keyWrapper = root.Add("KeyWrapper");
		giliotin.key = Shut(root.Item("Key"));
		Door074Button button = root.Button<Door074Button>("Button");
		button.open = Hidden(root.Add("LockOpen"));
		button.closed = root.Add("LockClosed");
		giliotin.controller = button.controller = rc;
		GameObject room = Play.Load(74);
		room.Tap("Giliotin", "OnDown");
		Play.Until(() => room.Find("Blade").transform.localPosition.y < 2.8f);
		// Sends OnRelease once the blade is falling: the player lets go mid-fall.
		room.Tap("Giliotin", "OnRelease");
		Play.Until(() => room.Find("Key").collider.enabled);
		room.Use("Key");
		// ClickButton is tapped twice, once after the key is used and once more.
		room.Tap("Button", "ClickButton");
		room.Tap("Button", "ClickButton");
		Play.Opened(74);
	}

	[Fact]
	public void Level075TheLightFlickersTheGhostRoamsThenTheCodeOpensTheDoor()
	{
		GameObject root = Room(75);
		KeyboardController pad = Keypad(root, "1408");
		Door075KeyboardButton button = root.Button<Door075KeyboardButton>("KeyboardButton");
		button.keyboardController = root.Add<Door075KeyboardEventsHandler>().keyboardController = pad;
		Door075Handle handle = root.Button<Door075Handle>("Handle");
		handle.animator = handle.gameObject.Add<Animator>();
		// The handle's key is an object with only a Collider added, passed through Shut.
		handle.key = Shut(root.Add("Key").Add<Collider>());
		GameObject wrapper = root.Add("GhostWrapper");
		Door075Ghost ghost = Sprite(wrapper, "Ghost", 0).Add<Door075Ghost>();
		ghost.foot = Sprite(wrapper, "Foot", 0).GetComponent<tk2dSprite>();
		ghost.ghostWrapper = wrapper;
		ghost.handle = Shut(handle);
		ghost.key = handle.key;
		Door075Light light = root.Button<Door075Light>("Light");
		light.animator = light.gameObject.Add<Animator>();
		light.dark = Sprite(root, "Dark", 0);
		light.ghostFull = Hidden(root.Add("GhostFull"));
		light.ghost = ghost.gameObject;
		button.controller = handle.controller = ghost.controller = rc;
		GameObject room = Play.Load(75);
		room.Tap("Light", "Glimmer");
		// Passes 30 as the second argument of Until while the light flickers and the ghost moves.
		Play.Until(() => room.Find("Handle").collider.enabled, 30);
		room.Tap("Handle", "ClickHandle");
		room.Tap("KeyboardButton", null);
		Type(room, "1408");
		Play.Opened(75);
	}

	[Fact]
	public void Level076TurningTheClockFreesTheAxeWhichBreaksTheHoleForTheKey()
	{
		GameObject root = Room(76);
		Door076Arrow arrow = root.Button<Door076Arrow>("Arrow");
		arrow.light = Sprite(root, "Light", 0);
		arrow.axe = Shut(root.Item("Axe"));
		Door076Axe hole = root.Button<Door076Axe>("Hole");
		// The hole's Renderer starts disabled.
		hole.gameObject.Add<Renderer>().enabled = false;
		hole.key = Hidden(root.Item("Key").gameObject);
		Door076OpenThisDoor exit = root.Button<Door076OpenThisDoor>("Lock");
		arrow.controller = hole.controller = exit.controller = rc;
		GameObject room = Play.Load(76);
		room.Tap("Arrow", "OnDownClock");
		Play.Until(() => room.Find("Axe").collider.enabled);
		room.Use("Axe");
		room.Tap("Hole", "HitHole");
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(76);
	}
}
