/*
 * Each test builds one room's objects under the root returned by Play.Room, wires their fields to
 * one another, then loads the room with Play.Load. It then drives it with taps, drags, item use,
 * sensor values and stepped time, in the order the puzzle needs. Most tests end with Play.Opened
 * for that room number. The Swipe helper supplies the press-drag-release gesture used by the lever
 * and mouth puzzles. The last test instead checks that the door state equals DoorState.IsClosed
 * and that no engine errors were logged.
 */
using UnityEngine;
using Xunit;
using static Play;

public class Rooms087To100Tests
{

	/// <summary>A finger pressed on the object moves up or down by dy pixels over 10 frames, then lifts.</summary>
	static void Swipe(GameObject room, string name, float dy)
	{
		// Swipe starts from the object's own screen position, so the gesture begins on the object
		// wherever the test has placed it.
		GameObject go = room.Find(name);
		Vector3 from = Play.Screen(go.transform.position);
		// If the press misses the object, the test fails here with the object's name rather than
		// later at the door check.
		Assert.True(Engine.Press(go, from), name + " can't be touched");
		Engine.Step();
		// The offset grows linearly and one frame is stepped after each move; for dy = -150 the
		// finger sits at -15, -30, … and reaches -150 on the tenth step.
		for (int i = 1; i <= 10; i++) {
			Engine.Drag(go, from + new Vector3(0, dy * i / 10, 0));
			Engine.Step();
		}
		// The release gets its own frame, so handlers that react on lift run before the caller
		// continues.
		Engine.Release(go);
		Engine.Step();
	}

	[Fact]
	public void Level087BoardAsideThenTheCode()
	{
		GameObject root = Play.Room(87);
		KeyboardController pad = Keypad(root, "3508");
		Door087KeyboardButton opener = root.Button<Door087KeyboardButton>("KeyboardButton");
		opener.keyboardController = pad;
		// The board gets the keyboard button passed through Shut, and its backBoard is the board
		// itself.
		Door087Board board = root.Button<Door087Board>("Board");
		board.button = Shut(opener);
		board.backBoard = board.gameObject;
		root.Add<Door087KeyboardEventsHandler>().keyboardController = pad;
		GameObject room = Play.Load(87);
		// The board must be tapped and given a second of time before the keyboard button is
		// tapped.
		room.Tap("Board", "HideBoard");
		Engine.Run(1);
		room.Tap("KeyboardButton", null);
		Type(room, "3508");
		Play.Opened(87);
	}

	[Fact]
	public void Level088SnowmanBuiltAndDressed()
	{
		GameObject root = Play.Room(88);
		string[] parts = { "Bucket", "Carrot", "EyeLeft", "EyeRight", "ButtonTop", "ButtonBottom", "Broom" };
		Door088SnowmenItems snowman = root.Button<Door088SnowmenItems>("Snowman");
		// snowman.items and snowman.objects are paired by index with the parts array, so parts[k]
		// is held in items[k] and objects[k] is a hidden "Part" object with the same k.
		snowman.controller = rc;
		snowman.items = new GameObject[7];
		snowman.objects = new GameObject[7];
		for (int k = 0; k < 7; k++) {
			snowman.items[k] = Shut(root.Item(parts[k]));
			snowman.objects[k] = Hidden(root.Add("Part" + k));
		}
		string[] slots = { "BottomBall", "MiddleBall", "HeadBall" };
		GameObject below = null;
		// Three balls and three slots are built in parallel; the slot for index k also records the
		// previous slot as its middleBall, so BottomBall gets null and each higher slot points at
		// the one below.
		for (int k = 0; k < 3; k++) {
			GameObject ball = root.Button<tk2dUIDragItem>("Ball" + k).gameObject;
			ball.Add<Door088SlideBall>().dropPositoin = -3.5f;
			// Balls start in a row at y = -3.5, matching dropPositoin; k = 0, 1, 2 give x = -1.5,
			// 0, 1.5.
			ball.transform.localPosition = new Vector3(k * 1.5f - 1.5f, -3.5f, 0);
			Door088SnowHumman slot = root.Add(slots[k]).Add<Door088SnowHumman>();
			slot.gameObject.Add<Collider>();
			slot.gameObject.Add<Renderer>().enabled = false;
			// Slots stack at y = -1.5, -0.5 and 0.5, bottom to top.
			slot.transform.localPosition = new Vector3(0, k - 1.5f, 0);
			slot.ball = ball;
			slot.middleBall = below;
			slot.bucket = snowman.items[0];
			slot.controller = snowman.controller;
			below = slot.gameObject;
		}
		GameObject room = Play.Load(88);
		// Each ball is dragged onto the slot with the same index, so the bottom is filled before
		// the balls above it.
		for (int k = 0; k < 3; k++) room.Drag("Ball" + k, room.Find(slots[k]).transform.position);
		// Parts are used and added in the order of the parts array, one Snowman tap per part.
		foreach (string part in parts) {
			room.Use(part);
			room.Tap("Snowman", "AddedItems");
		}
		Play.Opened(88);
	}

	[Fact]
	public void Level089TheCode()
	{
		GameObject root = Play.Room(89);
		KeyboardController pad = Keypad(root, "1905");
		root.Button<Door089KeyboardButton>("KeyboardButton").keyboardController = pad;
		root.Add<Door089KeyboardEventsHandler>().keyboardController = pad;
		GameObject room = Play.Load(89);
		room.Tap("KeyboardButton", null);
		Type(room, "1905");
		Play.Opened(89);
	}

	[Fact]
	public void Level090ShakeHangPullThreeTimesWaterThePigKey()
	{
		GameObject root = Play.Room(90);
		RoomController c = rc;
		PickedItem bucketItem = root.Item("BucketItem");
		// The bucket item is placed at (1, 2, 0) and carries the shake component that reads the
		// phone's acceleration.
		bucketItem.transform.localPosition = new Vector3(1, 2, 0);
		bucketItem.gameObject.Add<Door090ShakePhone>().controller = c;
		Door090Bucket hook = root.Button<Door090Bucket>("Hook");
		hook.controller = c;
		hook.gameObject.Add<Renderer>().enabled = false;
		hook.leverItem = Shut(root.Item("LeverItem"));
		Dorr090Lever slot = root.Button<Dorr090Lever>("Lever");
		slot.controller = c;
		slot.lever = Hidden(slot.gameObject.Add("Stick"));
		// The lever slot starts turned to 250 degrees about z, and the rotate component starts
		// disabled.
		slot.transform.localEulerAngles = new Vector3(0, 0, 250);
		Door090RotateLever pull = slot.gameObject.Add<Door090RotateLever>();
		pull.uiItem = slot.GetComponent<tk2dUIItem>();
		pull.enabled = false;
		pull.controller = c;
		pull.water = root.Add("Water");
		pull.waterBucket = root.Add("WaterBucket");
		pull.bucket = Shut(root.Item("Bucket", false));
		Door090Trough trough = root.Button<Door090Trough>("Trough");
		trough.controller = c;
		trough.icon = root.Add("Icon");
		trough.pig = root.Add("Pig");
		trough.pig.Add<tk2dSprite>();
		trough.key = Hidden(root.Item("Key").gameObject);
		root.Button<Door090OpenThisDoor>("Lock").controller = c;
		GameObject room = Play.Load(90);
		// Acceleration is set before time runs, so the shake component sees it during the 0.6 that
		// follows.
		Input.acceleration = new Vector3(0, 0, -3);
		Engine.Run(0.6f);
		room.Use("BucketItem");
		room.Tap("Hook", "AddedBucket");
		room.Use("LeverItem");
		room.Tap("Lever", "AddedLever");
		// The lever is pulled down three times by 150 pixels, with 0.6 of time after each pull.
		for (int i = 0; i < 3; i++) {
			Swipe(room, "Lever", -150);
			Engine.Run(0.6f);
		}
		room.Use("Bucket");
		room.Tap("Trough", "AddedWater");
		Engine.Run(1);
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(90);
	}

	[Fact]
	public void Level091MouthOpenedForTheKey()
	{
		GameObject root = Play.Room(91);
		Door091Mouth mouth = root.Button<Door091Mouth>("Mouth");
		mouth.controller = rc;
		// The mouth starts turned to 46 degrees, and the swipe below moves it 80 pixels down.
		mouth.transform.localEulerAngles = new Vector3(0, 0, 46);
		mouth.key = Shut(root.Item("Key"));
		root.Button<Door091OpenThisDoor>("Lock").controller = mouth.controller;
		GameObject room = Play.Load(91);
		Swipe(room, "Mouth", -80);
		Engine.Run(0.6f);
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(91);
	}

	[Fact]
	public void Level092LeverThenUVLightShowsTheCode()
	{
		GameObject root = Play.Room(92);
		KeyboardController pad = Keypad(root, "7264");
		root.Button<Door092KeyboardButton>("KeyboardButton").keyboardController = pad;
		Door092Lever lever = root.Button<Door092Lever>("Lever");
		lever.light = root.Add("Light");
		lever.black = root.Add("Black");
		Door092Light dark = root.Button<Door092Light>("Dark");
		dark.lever = lever.gameObject;
		dark.UVLight = root.Add("UV");
		dark.UVLight.Add<Renderer>().enabled = false;
		GameObject symbol = root.Add("Symbol");
		// The symbol sits at (1, 2, 0); the mouse is later put 0.3 above it in world space, turned
		// into screen coordinates.
		symbol.transform.localPosition = new Vector3(1, 2, 0);
		symbol.Add<tk2dSprite>();
		// The symbol and the keyboard handler both refer to the UV object owned by Dark.
		symbol.Add<Door092Symbol>().light = dark.UVLight;
		Door092KeyboardEventsHandler handler = root.Add<Door092KeyboardEventsHandler>();
		handler.keyboardController = pad;
		handler.room = dark.gameObject;
		handler.flashLight = root.Item("FlashLight").gameObject;
		GameObject room = Play.Load(92);
		room.Tap("Lever", "ClickLever");
		Engine.Run(0.5f);
		room.Use("FlashLight");
		// The mouse position must be set before the OnDown tap, because it decides where the UV
		// light points.
		Input.mousePosition = Play.Screen(new Vector3(1, 2.3f, 0));
		room.Tap("Dark", "OnDown");
		Engine.Step();
		// After one frame with the light held, the symbol's alpha must be above 0.4; OnUp is sent
		// only after this check.
		Assert.True(room.Get<tk2dSprite>("Symbol").color.a > 0.4f);
		Engine.SendMessage(room.Find("Dark"), "OnUp");
		room.Tap("KeyboardButton", null);
		Type(room, "7264");
		Play.Opened(92);
	}

	[Fact]
	public void Level093TiltValveSteamClampValve()
	{
		GameObject root = Play.Room(93);
		RoomController c = rc;
		PickedItem valveItem = root.Item("ValveItem", false);
		// The valve item starts at x = -3, and the test tilts toward -x for 2.7 before the item is
		// used.
		valveItem.transform.localPosition = new Vector3(-3, 0, 0);
		valveItem.gameObject.Add<Door093TillPhone>().roomController = c;
		Door093Valve valve = root.Button<Door093Valve>("Valve");
		valve.controller = c;
		valve.gameObject.Add<Renderer>().enabled = false;
		valve.steam = root.Add("Steam");
		valve.steamParticles = root.Add("Particles");
		valve.clampItem = Shut(root.Item("ClampItem"));
		Door093Clamp clamp = root.Button<Door093Clamp>("Clamp");
		clamp.controller = c;
		clamp.gameObject.Add<Renderer>().enabled = false;
		valve.clamp = clamp.gameObject;
		GameObject room = Play.Load(93);
		Input.acceleration = new Vector3(-1, 0, 0);
		Engine.Run(2.7f);
		room.Use("ValveItem");
		// The valve is tapped twice, then time runs before the clamp is added; a third valve tap
		// comes after the clamp.
		room.Tap("Valve", "ClickValve");
		room.Tap("Valve", "ClickValve");
		Engine.Run(0.6f);
		room.Use("ClampItem");
		room.Tap("Clamp", "ClickClamp");
		room.Tap("Valve", "ClickValve");
		Play.Opened(93);
	}

	[Fact]
	public void Level094FourGraffitiRubbedOff()
	{
		GameObject root = Play.Room(94);
		Door094Cop cop = root.Add("Stick").Add<Door094Cop>();
		cop.controller = rc;
		cop.hand = root.Add("Hand");
		cop.cop = root.Add("Cop");
		// Each of the four graffiti is a button that refers back to the same Door094Cop, whose
		// graffity array holds them by index.
		cop.graffity = new GameObject[4];
		for (int k = 0; k < 4; k++) {
			Door094ClearGraffity g = root.Button<Door094ClearGraffity>("Graffity" + k);
			g.gameObject.Add<tk2dSprite>();
			g.controller = cop.controller;
			g.copController = cop;
			cop.graffity[k] = g.gameObject;
		}
		root.Item("Rag");
		GameObject room = Play.Load(94);
		room.Use("Rag");
		// A single touch in the Moved phase is set before the taps and stays set for all four.
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved } };
		for (int k = 0; k < 4; k++) {
			room.Tap("Graffity" + k, "OnDownButton");
			// Each graffiti is given 1.1 of time before the next one is tapped.
			Engine.Run(1.1f);
		}
		Play.Opened(94);
	}

	[Fact]
	public void Level095PaperTicketPuncherLever()
	{
		GameObject root = Play.Room(95);
		RoomController c = rc;
		Door095SlidePaper paper = root.Button<Door095SlidePaper>("Paper");
		paper.controller = c;
		// The paper starts at x = 1.8 and is dragged 0.8 to the right, to x = 2.6, at the same y
		// and z.
		paper.transform.localPosition = new Vector3(1.8f, -2, -1);
		root.Item("Ticked");
		Door095Lever lever = root.Button<Door095Lever>("Lever");
		lever.controller = c;
		lever.transform.localEulerAngles = new Vector3(0, 0, 41);
		PickedItem ticket = root.Item("TicketInPuncher", false);
		ticket.gameObject.Add<tk2dSprite>();
		Door095Puncher puncher = root.Button<Door095Puncher>("Puncher");
		puncher.controller = c;
		// The puncher and the lever share one hidden ticket object.
		puncher.ticket = lever.ticket = Hidden(ticket.gameObject);
		puncher.lever = Shut(lever);
		Door095Heck heck = root.Button<Door095Heck>("Heck");
		heck.controller = c;
		heck.lever = lever.gameObject;
		GameObject room = Play.Load(95);
		room.Drag("Paper", new Vector3(2.6f, -2, -1));
		Engine.Run(0.5f);
		room.Use("Ticked");
		room.Tap("Puncher", "AddedTicket");
		// The lever, which starts at 41 degrees, is swiped 76 pixels down once the ticket is in
		// the puncher.
		Swipe(room, "Lever", -76);
		Engine.Run(0.6f);
		room.Tap("TicketInPuncher");
		room.Tap("Heck", "TakeTicket");
		Play.Opened(95);
	}

	[Fact]
	public void Level096PictureHandleShellKey()
	{
		GameObject root = Play.Room(96);
		RoomController c = rc;
		Door096SlidePicture picture = root.Button<Door096SlidePicture>("Picture");
		picture.controller = c;
		// The picture starts at x = -1.85 and is dragged to x = -2.5, keeping y and z.
		picture.transform.localPosition = new Vector3(-1.85f, 0.95f, -4);
		Door096Handler handle = root.Button<Door096Handler>("Handle");
		handle.controller = c;
		handle.safeDoor = root.Add("SafeDoor");
		handle.openDoor = root.Add("OpenSafe");
		Door096Shell shell = root.Button<Door096Shell>("Shell");
		shell.controller = c;
		shell.transform.localPosition = new Vector3(-1.73f, 0.45f, 0);
		shell.key = Shut(root.Item("Key"));
		handle.shell = Shut(shell);
		root.Button<Door096OpenThisDoor>("Lock").controller = c;
		GameObject room = Play.Load(96);
		room.Drag("Picture", new Vector3(-2.5f, 0.95f, -4));
		Engine.Run(0.5f);
		// The mouse is placed at world point (0.17, -1, 0) before the Handle's OnDown, and the
		// test then waits 1.6.
		Input.mousePosition = Play.Screen(new Vector3(0.17f, -1, 0));
		room.Tap("Handle", "OnDown");
		Engine.Run(1.6f);
		// The shell is raised from y = 0.45 to y = 0.8 at the same x.
		room.Drag("Shell", new Vector3(-1.73f, 0.8f, 0));
		Engine.Run(0.6f);
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(96);
	}

	[Fact]
	public void Level097BatteryLightsTheCode()
	{
		GameObject root = Play.Room(97);
		KeyboardController pad = Keypad(root, "4096");
		root.Button<Door097KeyboardButton>("KeyboardButton").keyboardController = pad;
		Door097Player player = root.Button<Door097Player>("Player");
		player.batteryItem = Hidden(root.Item("BatteryItem").gameObject);
		Door097Robot robot = root.Button<Door097Robot>("Robot");
		robot.gameObject.Add<Renderer>().enabled = false;
		Door097KeyboardEventsHandler handler = root.Add<Door097KeyboardEventsHandler>();
		handler.keyboardController = pad;
		// The handler and the robot share the Light, Number and Particles objects.
		handler.light = robot.light = root.Add("Light");
		handler.number = robot.number = root.Add("Number");
		// The number sprite starts fully transparent; after the battery and 2.5 of time its alpha
		// must be exactly 1.
		robot.number.Add<tk2dSprite>().color = new Color(1, 1, 1, 0);
		handler.particles = robot.particles = Hidden(root.Add("Particles"));
		GameObject room = Play.Load(97);
		room.Tap("Player", "OpenPlayer");
		room.Use("BatteryItem");
		room.Tap("Robot", "AddedBattery");
		Engine.Run(2.5f);
		Assert.Equal(1f, room.Get<tk2dSprite>("Number").color.a);
		room.Tap("KeyboardButton", null);
		Type(room, "4096");
		Play.Opened(97);
	}

	[Fact]
	public void Level098BushWindowKeyShield()
	{
		GameObject root = Play.Room(98);
		RoomController c = rc;
		Door098Bush bush = root.Button<Door098Bush>("Bush");
		bush.controller = c;
		bush.transform.localPosition = new Vector3(-1.85f, -1.52f, -1);
		Door098OpenWindow window = root.Button<Door098OpenWindow>("Window");
		window.controller = c;
		window.transform.localPosition = new Vector3(2, 0.24f, 0);
		// The key's item is passed through Shut and assigned to the window; the window itself is
		// then passed through Shut and given to the bush.
		window.key = Shut(root.Item("Key"));
		bush.window = Shut(window);
		Door098Shield shield = root.Button<Door098Shield>("Shield");
		shield.controller = c;
		shield.gameObject.Add<Renderer>();
		shield.openedShield = root.Add("OpenedShield");
		GameObject room = Play.Load(98);
		// The bush is moved left from x = -1.85 to -2.5, and the window up from y = 0.24 to 0.9.
		room.Drag("Bush", new Vector3(-2.5f, -1.52f, -1));
		Engine.Run(0.6f);
		room.Drag("Window", new Vector3(2, 0.9f, 0));
		Engine.Run(0.6f);
		room.Use("Key");
		// The shield is tapped twice, with 0.7 of time between the taps.
		room.Tap("Shield", "OpenShield");
		Engine.Run(0.7f);
		room.Tap("Shield", "OpenShield");
		Play.Opened(98);
	}

	[Fact]
	public void Level099TiltStoneAtTheCrowJewelDrops()
	{
		GameObject root = Play.Room(99);
		RoomController c = rc;
		PickedItem stone = root.Item("Stone");
		stone.gameObject.Add<Door099SStone>().roomController = c;
		Door099Crow crow = root.Button<Door099Crow>("Crow");
		crow.controller = c;
		crow.flyingCrow = Hidden(root.Add("FlyingCrow"));
		// The jewel item goes through both Shut and Hidden, and the stone through Shut once its
		// components are added.
		crow.jewel = Hidden(Shut(root.Item("JewelItem")));
		Door099Jewel socket = root.Button<Door099Jewel>("Socket");
		socket.controller = c;
		socket.gameObject.Add<Renderer>().enabled = false;
		Shut(stone);
		GameObject room = Play.Load(99);
		// The tilt toward -x runs for 2.2 before the stone is used on the crow.
		Input.acceleration = new Vector3(-1, 0, 0);
		Engine.Run(2.2f);
		room.Use("Stone");
		room.Tap("Crow", "TouchCrow");
		Engine.Run(2.2f);
		// After the crow is touched and 2.2 passes, the Crow object must be inactive before the
		// jewel is used.
		Assert.False(room.Find("Crow").activeSelf);
		room.Use("JewelItem");
		room.Tap("Socket", "OpenThisDoor");
		Play.Opened(99);
	}

	[Fact]
	public void Level100ScissorsCutTheRedLineAndHelpShows()
	{
		GameObject root = Play.Room(100);
		Door100RedLine line = root.Button<Door100RedLine>("RedLine");
		line.controller = rc;
		line.helpAnimator = root.Add("Help").Add<Animator>();
		line.headAnimator = root.Add("Head").Add<Animator>();
		line.pawAnimator = root.Add("Paw").Add<Animator>();
		// The head and paw animators start disabled, and the sound's AudioSource starts at volume
		// 0.
		line.headAnimator.enabled = line.pawAnimator.enabled = false;
		line.sound = Hidden(root.Add("Sound"));
		line.sound.Add<AudioSource>().volume = 0;
		GameObject scissors = root.Item("Scissors").gameObject;
		scissors.Add<tk2dSprite>();
		scissors.Add<Door100Scissors>();
		GameObject room = Play.Load(100);
		// The scissors are tapped, released with OnUp, and tapped again before the red line is
		// cut.
		room.Tap("Scissors");
		Engine.SendMessage(room.Find("Scissors"), "OnUp");
		room.Tap("Scissors");
		room.Tap("RedLine", "CutRedLine");
		Engine.Run(0.6f);
		// Unlike the other levels, this one expects the help animation's Show flag to be set and
		// the door state to equal DoorState.IsClosed.
		Assert.True(room.Get<Animator>("Help").GetBool("Show"));
		Assert.Equal((int) DoorState.IsClosed, Play.manager.GetDoorState());
		// PlayerPrefs.GetInt returns the default 1 when the key is absent, so this passes whether
		// LastOpenedRoomID was never written or holds 1.
		Assert.Equal(1, PlayerPrefs.GetInt("LastOpenedRoomID", 1));
		// The test also fails on any error the engine logged during the whole run.
		Assert.Empty(Engine.errors);
	}
}
