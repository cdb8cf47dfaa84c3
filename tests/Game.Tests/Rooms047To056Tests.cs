/*
 * Plays levels 047 to 056 through to an open door in the same pattern. Objects are built and wired
 * under the root from Room, the room is loaded, and the test then feeds it taps, item uses, drags,
 * held touches and accelerometer readings until Play.Opened. Hold supplies a touch that lasts for
 * a stretch of game time, for levels that react to pressing or rubbing rather than to a single
 * tap. Several levels wait with Play.Until on a collider or an active flag instead of a fixed
 * delay, so the next step starts once the room has changed state.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

public class Rooms047To056Tests
{
	/// <summary>A finger on the screen in that phase for the given seconds, then lifted.</summary>
	static void Hold(TouchPhase phase, float seconds)
	{
		// The touch carries only a phase and no position; after the run, one Ended step lets the
		// level see the lift before the touches are cleared.
		Input.touches = new[] { new Touch { phase = phase } };
		Engine.Run(seconds);
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
		Engine.Step();
		Input.touches = new Touch[0];
	}

	[Fact]
	public void Level047ShakeDownTheVaseLoadTheGunShootTheKeyDown()
	{
		GameObject root = Room(47);
		Door047ShakePhone vase = root.Add("Vase").Add<Door047ShakePhone>();
		vase.controller = rc;
		vase.brokenVase = Hidden(root.Add("BrokenVase"));
		// The cartridge item is created inside the hidden broken vase rather than loose in the
		// room.
		vase.brokenVase.Item("Patron");
		Door047Gun gun = root.Button<Door047Gun>("Gun");
		gun.controller = rc;
		gun.gameObject.Add<tk2dSprite>();
		// Carries a disabled PickedItem; the test later uses the gun itself as an item, after
		// ClickGun.
		gun.gameObject.Add<PickedItem>().enabled = false;
		Door047Shot shot = root.Button<Door047Shot>("CeilingVase");
		shot.controller = rc;
		shot.brokenSilingVase = Hidden(root.Add("BrokenCeilingVase"));
		shot.brokenSilingVase.Item("Key");
		root.Button<Door047OpenThisDoor>("Lock").controller = rc;
		GameObject room = Play.Load(47);
		// (1.5, 1.5, -1) has a magnitude of about 2.35 against 1 at rest; it is held 0.6 s and
		// then set back to flat.
		Input.acceleration = new Vector3(1.5f, 1.5f, -1);
		Engine.Run(0.6f);
		Input.acceleration = new Vector3(0, 0, -1);
		room.Use("Patron");
		room.Tap("Gun", "ClickGun");
		room.Use("Gun");
		room.Tap("CeilingVase", "Shot");
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(47);
	}

	[Fact]
	public void Level048CutThePictureTheKeyOpensTheCoverThenPress()
	{
		GameObject root = Room(48);
		root.Item("Knife");
		Door048Knife picture = root.Button<Door048Knife>("Picture");
		picture.controller = rc;
		picture.gameObject.Add<tk2dSprite>();
		picture.cut = Hidden(root.Add("Cut"));
		picture.key = Hidden(root.Item("Key").gameObject);
		Door048Button button = root.Button<Door048Button>("Button");
		button.controller = rc;
		button.buttonDoor = root.Add("ButtonDoor");
		// Four sprite names in id order, from ButtonDoor to ButtonDoorOpened.
		button.buttonDoor.Add<tk2dSprite>().spriteNames = new List<string>("ButtonDoor,1,2,ButtonDoorOpened".Split(','));
		GameObject room = Play.Load(48);
		room.Use("Knife");
		room.Tap("Picture", "OnDownButton");
		// The knife press on the picture is held still for 1.6 s with a Stationary touch.
		Hold(TouchPhase.Stationary, 1.6f);
		room.Use("Key");
		// PressButton is tapped twice, after the key is used.
		room.Tap("Button", "PressButton");
		room.Tap("Button", "PressButton");
		Play.Opened(48);
	}

	[Fact]
	public void Level049BreakTheBoxSawTheLockHammerItPullTheLever()
	{
		GameObject root = Room(49);
		root.Item("Hummer");
		Door049TapToBox box = root.Button<Door049TapToBox>("Box");
		box.gameObject.Add<tk2dSprite>();
		box.boxFirstPlan = Hidden(root.Add("BoxFront"));
		box.saw = Hidden(root.Item("Saw").gameObject);
		Door049OpenLock padlock = root.Button<Door049OpenLock>("Lock");
		padlock.controller = rc;
		padlock.lock1 = padlock.gameObject.Add("Lock1");
		// Lock1 starts visible and Lock2 hidden, both children of the padlock.
		padlock.lock2 = Hidden(padlock.gameObject.Add("Lock2"));
		padlock.zasov = root.Add("Bolt");
		padlock.firstDoor = root.Add("FirstDoor");
		root.Button<Door049PresToLever>("Lever").controller = rc;
		GameObject room = Play.Load(49);
		room.Use("Hummer");
		room.Tap("Box", "BrokenBox");
		room.Use("Saw");
		room.Tap("Lock", "OnDownButton");
		// The saw cut is a Stationary hold of 2.5 s, after which the Hummer item is tapped and
		// BlowHammer sent to the lock.
		Hold(TouchPhase.Stationary, 2.5f);
		room.Tap("Hummer");
		room.Tap("Lock", "BlowHammer");
		// The lever is pulled only once FirstDoor has gone inactive.
		Play.Until(() => !room.Find("FirstDoor").activeSelf);
		room.Tap("Lever", "ClickLever");
		Play.Opened(49);
	}

	[Fact]
	public void Level050TiltForTheRagWipeTheDirtTypeTheCode()
	{
		GameObject root = Room(50);
		// Set before Load: an upright reading with gravity along -y.
		Input.acceleration = new Vector3(0, -1, 0);
		root.Item("Rag").gameObject.Add<Door050TillPhone>().controller = rc;
		Door050SlideRag dirt = root.Button<Door050SlideRag>("Dirt");
		dirt.controller = rc;
		Door050KeyboardButton opener = root.Button<Door050KeyboardButton>("KeyboardButton");
		opener.controller = rc;
		dirt.keyboard = Shut(opener);
		// The chained assignment gives one keypad, coded 3860, to both the opener and the events
		// handler.
		opener.keyboardController = root.Add<Door050KeyboardEventsHandler>().keyboardController = Keypad(root, "3860");
		GameObject room = Play.Load(50);
		// After Load the reading turns to (1, 0, 0), gravity along x, and stays there for 2.7 s.
		Input.acceleration = new Vector3(1, 0, 0);
		Engine.Run(2.7f);
		room.Use("Rag");
		room.Tap("Dirt", "OnDownButton");
		Hold(TouchPhase.Stationary, 1.1f);
		// The keypad opener is tapped only once its collider is on.
		Play.Until(() => room.Find("KeyboardButton").collider.enabled);
		room.Tap("KeyboardButton", null);
		Type(room, "3860");
		Play.Opened(50);
	}

	[Fact]
	public void Level051CatchBothFliesInTheTraps()
	{
		GameObject root = Room(51);
		Door051COntroller flies = root.Add<Door051COntroller>();
		flies.fly = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			Door051FlyController fly = root.Add("Fly").Add<Door051FlyController>();
			fly.gameObject.Add<Collider>();
			// Fly i starts at (-2, 2i), passes (0, 2i) and ends at (2, 2i+1); for i = 1 that is
			// (-2, 2), (0, 2) and (2, 3).
			fly.transform.localPosition = new Vector3(-2, 2 * i, 0);
			fly.secondPosition = new Vector3(0, 2 * i, 0);
			fly.endPosition = new Vector3(2, 2 * i + 1, 0);
			fly.speed1 = fly.speed2 = 1;
			flies.fly[i] = fly.gameObject;
			Door051TrapController trap = root.Button<Door051TrapController>("Trap" + i);
			// Each trap sits at its fly's second position, where the test waits for the fly.
			trap.transform.localPosition = fly.secondPosition;
			trap.gameObject.Add<tk2dSprite>();
			trap.flyController = flies;
		}
		GameObject room = Play.Load(51);
		// The fly objects are read from the loaded room's controller, not from the setup array, so
		// the distance checks follow the objects in play.
		GameObject[] fly1 = room.GetComponent<Door051COntroller>().fly;
		for (int i = 0; i < 2; i++) {
			GameObject trap = room.Find("Trap" + i), fly = fly1[i];
			// Press must succeed at the trap's screen position; the trap is then held until its
			// fly is within 0.2 units, and released.
			Assert.True(Engine.Press(trap, Play.Screen(trap.transform.position)));
			Engine.SendMessage(trap, "OnDown");
			Play.Until(() => Vector3.Distance(fly.transform.position, trap.transform.position) < 0.2f);
			Engine.Release(trap);
			Engine.SendMessage(trap, "OnRelease");
			// The trigger contact is delivered by hand, with the fly's own collider as the
			// argument.
			Engine.SendMessage(trap, "OnTriggerStay", fly.collider);
		}
		Play.Opened(51);
	}

	[Fact]
	public void Level052RubTheGhostLightTheCandlePutItDownTheKeyOpens()
	{
		GameObject root = Room(52);
		root.Item("Rag");
		Door052SlideRag ghost = root.Button<Door052SlideRag>("Ghost");
		ghost.controller = rc;
		ghost.gameObject.Add<tk2dSprite>();
		ghost.matchBox = Shut(root.Item("MatchBox"));
		Door052Candle candle = root.Button<Door052Candle>("Candle");
		candle.controller = rc;
		candle.flame = Hidden(root.Add("Flame"));
		candle.flame.Add<Door052Flame>();
		// The candle also carries a disabled PickedItem; after MakeFire it is used as an item on
		// the candlestick.
		candle.gameObject.Add<PickedItem>().enabled = false;
		Door052CandlePlase place = root.Button<Door052CandlePlase>("Candlestick");
		place.controller = rc;
		// The candlestick and the lock both refer to the same ghost object.
		place.ghost = ghost.gameObject;
		place.picture = root.Add("Picture");
		place.candle = Hidden(root.Add("CandleLit"));
		root.Item("Key");
		Door052OpenThisDoor exit = root.Button<Door052OpenThisDoor>("Lock");
		exit.controller = rc;
		exit.ghost = ghost.gameObject;
		GameObject room = Play.Load(52);
		room.Use("Rag");
		room.Tap("Ghost", "OnDownButton");
		// The rag rubs the ghost as a Moved touch held 1.1 s; the match box is used only once its
		// collider is on.
		Hold(TouchPhase.Moved, 1.1f);
		Play.Until(() => room.Find("MatchBox").collider.enabled);
		room.Use("MatchBox");
		room.Tap("Candle", "MakeFire");
		room.Use("Candle");
		room.Tap("Candlestick", "PutCandle");
		// The key is used 1 s after the candle is put down.
		Engine.Run(1);
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(52);
	}

	[Fact]
	public void Level053LiftTheFoxFeedTheSquirrelPullTheSwordCutTheChains()
	{
		GameObject root = Room(53);
		Door053Fox fox = root.Button<Door053Fox>("Fox");
		fox.controller = rc;
		fox.transform.localPosition = new Vector3(1.6f, -2.3f, 0);
		fox.heart = root.Add("Heart");
		fox.heart.Add<tk2dSprite>();
		fox.nut = Shut(root.Item("Nut"));
		Door053Squirell squirrel = root.Button<Door053Squirell>("Squirrel");
		squirrel.controller = rc;
		// The fox and the squirrel share one heart object.
		squirrel.heart = fox.heart;
		Door053Sword sword = root.Button<Door053Sword>("Sword");
		sword.controller = rc;
		// The sword starts at (0, 0.8, 1); once its collider is on, it is dragged 1.2 up to y 2
		// and then tapped before the chains.
		sword.transform.localPosition = new Vector3(0, 0.8f, 1);
		sword.gameObject.Add<PickedItem>().enabled = false;
		squirrel.sword = Shut(sword);
		Door053Cheins chains = root.Button<Door053Cheins>("Chains");
		chains.controller = rc;
		chains.particle = root.Add("Particle");
		GameObject room = Play.Load(53);
		// The fox moves 0.4 up, from y -2.3 to -1.9, and the nut is used once its collider is on.
		room.Drag("Fox", new Vector3(1.6f, -1.9f, 0));
		Play.Until(() => room.Find("Nut").collider.enabled);
		room.Use("Nut");
		room.Tap("Squirrel", "Squirell");
		Play.Until(() => room.Find("Sword").collider.enabled);
		room.Drag("Sword", new Vector3(0, 2, 1));
		room.Tap("Sword");
		room.Tap("Chains", "HitCheins");
		Play.Opened(53);
	}

	[Fact]
	public void Level054SpinTheCircleRubTheLampTakeTheGeniesKey()
	{
		GameObject root = Room(54);
		Door054RotateCircle circle = root.Button<Door054RotateCircle>("Circle");
		circle.controller = rc;
		circle.circle = circle.gameObject;
		circle.dot = Hidden(root.Add("Dot"));
		circle.lightCircle = Hidden(root.Add("LightCircle"));
		circle.bottomCircle = root.Add("BottomCircle");
		circle.lampItem = Shut(root.Item("LampItem"));
		root.Item("Rag");
		Door054Lamp gin = root.Button<Door054Lamp>("Gin");
		gin.controller = rc;
		gin.gameObject.Add<Door054Gin>();
		Shut(gin);
		gin.lamp = root.Add("Lamp");
		gin.lamp.Add<tk2dUIItem>();
		gin.lamp.Add<Collider>();
		gin.lamp.Add<Renderer>().enabled = false;
		gin.hand = root.Add("Hand");
		Door054Key key = root.Item("Key").gameObject.Add<Door054Key>();
		key.controller = rc;
		key.gin = gin.gameObject;
		// The key and the genie share one hand object.
		key.hand = gin.hand;
		gin.key = Shut(key);
		root.Button<Door054OpenThisDoor>("Lock").controller = rc;
		GameObject room = Play.Load(54);
		room.Tap("Circle", "OnDownButton");
		// The circle is spun with a Moved touch held 1.5 s, then the lamp item is used once its
		// collider is on.
		Hold(TouchPhase.Moved, 1.5f);
		Play.Until(() => room.Find("LampItem").collider.enabled);
		room.Use("LampItem");
		// ShowGin goes to the lamp twice, once after the lamp item and once after the rag; only
		// the second is followed by a 1.1 s rub.
		Send(room, "Lamp", "Gin", "ShowGin");
		room.Use("Rag");
		Send(room, "Lamp", "Gin", "ShowGin");
		Hold(TouchPhase.Moved, 1.1f);
		Play.Until(() => room.Find("Gin").collider.enabled);
		// TakeKey is sent once the genie's collider is on; the key is then tapped, not used as an
		// item.
		Send(room, "Gin", "Key", "TakeKey");
		room.Tap("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(54);
	}

	[Fact]
	public void Level055SlideTheBoxSwapTheLampForTheUVLampReadTheCode()
	{
		GameObject root = Room(55);
		Door055Switch light = root.Button<Door055Switch>("Switch");
		light.controller = rc;
		Shut(light);
		Door055SlideBox box = root.Button<Door055SlideBox>("Box");
		box.controller = rc;
		box.switchLight = light.gameObject;
		box.transform.localPosition = new Vector3(-0.6f, -1.8f, -1);
		Door055Lamp lamp = root.Button<Door055Lamp>("Lamp");
		lamp.controller = rc;
		// Seven sprite names in id order, LampON through HotLampOff.
		lamp.gameObject.Add<tk2dSprite>().spriteNames = new List<string>("LampON,1,2,3,4,5,HotLampOff".Split(','));
		lamp.UVLampItem = Shut(root.Item("UVLampItem"));
		root.Item("Glove");
		Door055AddedUVLamp place = root.Button<Door055AddedUVLamp>("UVLampPlace");
		place.controller = rc;
		// The box, the UV lamp place and the keypad wiring all refer to this one switch object.
		place.lightSwitch = light.gameObject;
		place.uVLamp = root.Add("UVLamp");
		place.uVLamp.Add<Renderer>().enabled = false;
		Door055KeyboardButton opener = root.Button<Door055KeyboardButton>("KeyboardButton");
		opener.controller = rc;
		Door055Controller door = root.Add<Door055Controller>();
		door.keyboard = Shut(opener);
		opener.keyboardController = door.keyboardController = Keypad(root, "5274");
		light.lamp = lamp.gameObject;
		light.light = root.Add("Light");
		light.uVLamp = place.uVLamp;
		light.door = rc.door.gameObject;
		light.room = root.Add("Background");
		light.room.Add<tk2dSprite>();
		light.box = box.gameObject;
		light.button = opener.gameObject;
		GameObject room = Play.Load(55);
		// The box moves 0.3 right, from x -0.6 to -0.3, and the switch is tapped once its collider
		// is on.
		room.Drag("Box", new Vector3(-0.3f, -1.8f, -1));
		Play.Until(() => room.Find("Switch").collider.enabled);
		room.Tap("Switch", "SwitchLight");
		room.Use("Glove");
		room.Tap("Lamp", "DeleteLamp");
		room.Use("UVLampItem");
		room.Tap("UVLampPlace", "AddedUVLamp");
		// SwitchLight is tapped a second time only after the glove removes the lamp and the UV
		// lamp is placed.
		room.Tap("Switch", "SwitchLight");
		room.Tap("KeyboardButton", "Clicked");
		Type(room, "5274");
		Play.Opened(55);
	}

	[Fact]
	public void Level056TheCodeSendsTheGirlAndFishesAway()
	{
		GameObject root = Room(56);
		Door056KeyboardButton opener = root.Button<Door056KeyboardButton>("KeyboardButton");
		opener.controller = rc;
		Door056Controller door = root.Add<Door056Controller>();
		door.keyboard = opener.gameObject;
		door.girl = root.Button<Door056Girl>("Girl").gameObject;
		door.fishes = new[] { root.Add("Fish1"), root.Add("Fish2") };
		// One keypad coded 1956 serves both the opener and the door controller.
		opener.keyboardController = door.keyboardController = Keypad(root, "1956");
		GameObject room = Play.Load(56);
		// The girl is tapped before the keypad is opened and the code typed.
		room.Tap("Girl", "LaughGirl");
		room.Tap("KeyboardButton", "Clicked");
		Type(room, "1956");
		Play.Opened(56);
	}
}
