/*
 * These tests drive rooms 77 to 86 the same way, building each room under Room's root, wiring
 * scripts to rc, calling Play.Load and checking Play.Opened. Four helpers shorten the setup. At
 * places a named child at a local position with an active flag. Sprite adds a tk2dSprite with a
 * chosen alpha. Draggable makes a button that carries a tk2dUIDragItem. Pull sends OnDown, drags
 * and sends OnRelease. Several tests read their targets from the loaded room instead of fixing
 * them in advance: the hook and bucket positions, each child's position, the ball's x among the
 * pins, the picture matching the centre, and the hint.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

public class Rooms077To086Tests
{

	/// <summary>
	/// Creates a child named name under parent at local (x, y, 0) and sets its active state.
	/// Passing false builds the object inactive.
	/// </summary>
	static GameObject At(GameObject parent, string name, float x, float y, bool active = true)
	{
		GameObject go = parent.Add(name);
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Adds a tk2dSprite to go and changes only the alpha of its colour. A value of 0 makes it
	/// start invisible.
	/// </summary>
	static tk2dSprite Sprite(GameObject go, float alpha = 1)
	{
		tk2dSprite s = go.Add<tk2dSprite>();
		s.color.a = alpha;
		return s;
	}

	/// <summary>A press that the object's UI item reports by its OnDown message, a drag, and the release.</summary>
	static void Pull(GameObject room, string name, Vector3 to)
	{
		Engine.SendMessage(room.Find(name), "OnDown");
		// The target is a world position, as the callers pass transform.position.
		room.Drag(name, to);
		Engine.SendMessage(room.Find(name), "OnRelease");
	}

	/// <summary>
	/// Creates a button of type T at local (x, y, 0). It then adds a tk2dUIDragItem whose uiItem
	/// points at the object's tk2dUIItem, so the drag follows that item.
	/// </summary>
	static T Draggable<T>(GameObject parent, string name, float x, float y) where T : MonoBehaviour, new()
	{
		T script = parent.Button<T>(name);
		script.transform.localPosition = new Vector3(x, y, 0);
		script.gameObject.Add<tk2dUIDragItem>().uiItem = script.GetComponent<tk2dUIItem>();
		return script;
	}

	[Fact]
	public void Level077TheCodeOnTheKeypadOpensTheDoor()
	{
		GameObject root = Room(77);
		KeyboardController k = Keypad(root, "3907");
		Door077KeyboardButton b = root.Button<Door077KeyboardButton>("KeyboardButton");
		b.keyboardController = k;
		b.controller = rc;
		root.Add<Door077KeyboardEventsHandler>().keyboardController = k;
		GameObject room = Play.Load(77);
		room.Tap("KeyboardButton", null);
		Type(room, "3907");
		Play.Opened(77);
	}

	[Fact]
	public void Level078TheHookedBucketFilledWithThreeRocksLiftsTheWeightAndShowsTheButton()
	{
		GameObject root = Room(78);
		// The bucket hangs under the hook, which the mechanism lowers as the rocks fill it.
		Door078Hook hook = At(root, "Hook", 0, 1.9f).Add<Door078Hook>();
		// The bucket is a child of the hook, so the hook's start at (0, 1.9) and the bucket's
		// local (-2, -3.4) together place it.
		Door078Bucket bucket = Draggable<Door078Bucket>(hook.gameObject, "Bucket", -2, -3.4f);
		bucket.shadow = root.Add("Shadow");
		hook.bucket = bucket.gameObject;
		Door078Mechanism m = root.Add("Mechanism").Add<Door078Mechanism>();
		m.hook = hook.gameObject;
		m.wheel1 = root.Add("Wheel1");
		m.wheel2 = root.Add("Wheel2");
		m.weight = root.Add("Weight");
		m.rope = root.Add("Rope");
		m.btn = root.Button<Door078OpenThisDoor>("Button").gameObject;
		m.btn.GetComponent<Door078OpenThisDoor>().controller = rc;
		m.btn.SetActive(false);
		for (int n = 0; n < 3; n++) {
			Door078Rocks rock = Draggable<Door078Rocks>(root, "Rock" + n, n - 1, -3.5f);
			// The drop position matches the rocks' starting y of -3.5.
			rock.dropPositoin = -3.5f;
			rock.bucket = bucket.gameObject;
			// Each rock has its own inactive Stone child inside the bucket.
			rock.stone = At(bucket.gameObject, "Stone" + n, 0, 0, false);
			rock.mechanismController = m;
			rock.hookController = hook;
		}
		GameObject room = Play.Load(78);
		// The bucket is hung on the hook first. Each rock's target is then read from the bucket's
		// current world position, just before its own pull, because the hook moves as the rocks
		// fill the bucket.
		Pull(room, "Bucket", room.Find("Hook").transform.position);
		for (int n = 0; n < 3; n++) Pull(room, "Rock" + n, room.Find("Bucket").transform.position);
		room.Tap("Button", "OpenThisDoor");
		Play.Opened(78);
	}

	[Fact]
	public void Level079ThreeBalloonsBlownUpAndCarriedToTheChildrenThenTheLever()
	{
		GameObject root = Room(79);
		string[] names = { "Blue", "Green", "Red" };
		// Holds the child made in the previous pass. Child n gets ball n, and the item and ball of
		// balloon n become the previous child's ballItem and newBall and are hidden. Child0 leads
		// to Blue's successor Green, Child1 to Red, and Child2 has none.
		Door079Children child = null;
		for (int n = 0; n < 3; n++) {
			GameObject item = root.Item(names[n] + "Item").gameObject;
			item.Add<Door079BallonItem>();
			Door079Ballon ball = root.Button<Door079Ballon>(names[n]);
			// The balls sit at x -1, 0 and 1 with y -2, and the children at x -2, 0 and 2 with y
			// 2.
			ball.transform.localPosition = new Vector3(n - 1, -2, 0);
			ball.controller = rc;
			ball.gameObject.Add<Renderer>().enabled = false;
			// Each balloon starts at scale 0.1, and the loop below waits for x scale to reach 1
			// after OnDown before dragging.
			Sprite(ball.gameObject).scale = new Vector3(0.1f, 0.1f, 1);
			tk2dUIDragItem drag = ball.gameObject.Add<tk2dUIDragItem>();
			drag.uiItem = ball.GetComponent<tk2dUIItem>();
			// The drag item starts disabled.
			drag.enabled = false;
			if (child) {
				(child.ballItem = item).SetActive(false);
				(child.newBall = ball.gameObject).SetActive(false);
			}
			child = At(root, "Child" + n, 2 * n - 2, 2).Add<Door079Children>();
			child.ball = ball.gameObject;
			child.shadow = root.Add("Shadow" + n);
			child.controller = rc;
		}
		root.Button<Door079Lever>("Lever").controller = rc;
		GameObject room = Play.Load(79);
		for (int n = 0; n < 3; n++) {
			room.Use(names[n] + "Item");
			room.Tap(names[n], "InflatingBall");
			GameObject ball = room.Find(names[n]);
			Vector3 from = ball.transform.position, to = room.Find("Child" + n).transform.position;
			Engine.Press(ball, Play.Screen(from));
			Engine.SendMessage(ball, "OnDown");
			Play.Until(() => ball.GetComponent<tk2dSprite>().scale.x >= 1);
			// Eleven drag points from f = 0 to 10 are lerped from the balloon to its child, with
			// one step after each.
			for (int f = 0; f <= 10; f++) {
				Engine.Drag(ball, Play.Screen(Vector3.Lerp(from, to, f / 10f)));
				Engine.Step();
			}
			Engine.Release(ball);
			// Each balloon must be inactive once it is released over its child.
			Assert.False(ball.activeSelf);
		}
		room.Tap("Lever", "OpenThisDoor");
		Play.Opened(79);
	}

	[Fact]
	public void Level080TheBallFoundUnderItsCupThreeTimes()
	{
		GameObject table = Room(80).Add("Table");
		Door080Controller c = table.Add<Door080Controller>();
		// The ball's UI item sends Move to the table's script, which keeps the ball under the middle cup.
		Door080Ball shell = table.Add<Door080Ball>();
		c.ball = shell.ball = At(table, "Ball", 0, -0.87f);
		c.ball.Add<tk2dUIItem>();
		c.ball.Add<Collider>();
		c.controller = shell.controller = rc;
		c.pins = shell.pins = new GameObject[3];
		c.checks = new GameObject[3];
		for (int n = 0; n < 3; n++) {
			Door080Pin pin = table.Button<Door080Pin>("Pin" + n);
			// The pins sit at local x -0.6, 0 and 0.6 with y -0.2, and their colliders start off.
			pin.transform.localPosition = new Vector3(0.6f * (n - 1), -0.2f, 0);
			pin.collider.enabled = false;
			pin.ball = c.ball;
			pin.checkController = c;
			pin.controller = rc;
			c.pins[n] = pin.gameObject;
			c.checks[n] = At(table, "Check" + n, 0, 0, false);
		}
		foreach (GameObject pin in c.pins) {
			Door080Pin p = pin.GetComponent<Door080Pin>();
			(p.pin1, p.pin2, p.pin3) = (c.pins[0], c.pins[1], c.pins[2]);
		}
		GameObject room = Play.Load(80);
		for (int round = 0; round < 3; round++) {
			// The player follows the ball through the shuffle and lifts the cup it ends under.
			room.Tap("Ball", null);
			// Move goes to the table's script. The wait for Pin0's collider and the single step
			// let the shuffle settle before the ball's x is read.
			Engine.SendMessage(room.Find("Table"), "Move");
			Play.Until(() => room.Find("Pin0").collider.enabled);
			Engine.Step();
			float x = room.Find("Ball").transform.localPosition.x;
			// Pin0 is the default, and Pin1 or Pin2 replaces it when its x lies within 0.1 of the
			// ball's. For example, a ball at 0.6 picks Pin2.
			string under = "Pin0";
			for (int n = 1; n < 3; n++) {
				if (Mathf.Abs(room.Find("Pin" + n).transform.localPosition.x - x) < 0.1f) under = "Pin" + n;
			}
			room.Tap(under, "UpPin");
			Engine.Run(0.6f);
			// A correct pick turns on the check object for that round, Check0 through Check2.
			Assert.True(room.Find("Check" + round).activeSelf);
		}
		Play.Opened(80);
	}

	[Fact]
	public void Level081TheTiltBringsTheMacheteThatChopsTheThreeLeaves()
	{
		GameObject root = Room(81);
		GameObject machete = root.Item("Machete").gameObject;
		// The machete starts at x -3 with its collider off. A tilt of 0.6 on x is held until the
		// collider turns on and is then reset to zero.
		machete.transform.localPosition = new Vector3(-3, 0, 0);
		machete.collider.enabled = false;
		machete.Add<Door081TillPhone>().roomController = rc;
		Door081OpenThisDoor door = root.Button<Door081OpenThisDoor>("DoorButton");
		door.collider.enabled = false;
		door.controller = rc;
		door.machete = machete;
		door.leaves = new GameObject[3];
		for (int n = 0; n < 3; n++) {
			Door081Leaves leaf = root.Button<Door081Leaves>("Leaf" + n);
			leaf.controller = rc;
			leaf.doorController = door;
			door.leaves[n] = leaf.gameObject;
		}
		GameObject room = Play.Load(81);
		Input.acceleration = new Vector3(0.6f, 0, 0);
		Play.Until(() => room.Find("Machete").collider.enabled);
		Input.acceleration = Vector3.zero;
		room.Use("Machete");
		// Two chops a leaf: the finger's Began touch swings the machete armed by the leaf's OnDown.
		for (int n = 0; n < 6; n++) {
			Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
			room.Tap("Leaf" + n / 2, "OnDown");
			// The touches are cleared before OnRelease, so the release happens with no finger
			// down, and 0.7 s pass between chops.
			Input.touches = new Touch[0];
			Engine.SendMessage(room.Find("Leaf" + n / 2), "OnRelease");
			Engine.Run(0.7f);
		}
		Play.Until(() => room.Find("DoorButton").collider.enabled);
		room.Tap("DoorButton", "OpenThisDoor");
		Play.Opened(81);
	}

	[Fact]
	public void Level082FiveSidePicturesTappedAsTheyMatchTheCentre()
	{
		GameObject root = Room(82);
		string[] picts = { "Pict1", "Pict2", "Pict3", "Pict4", "Pict5", "Pict6" };
		Door082Controller c = root.Add("Controller").Add<Door082Controller>();
		c.controller = rc;
		c.items = new GameObject[3];
		tk2dSprite center = Sprite(root.Add("Center"));
		center.spriteNames = new List<string>(picts);
		center.gameObject.Add<Door082Centerpic>().doorController = c;
		for (int n = 0; n < 3; n++) {
			Door082ChangePic pic = root.Button<Door082ChangePic>("Pic" + n);
			Sprite(pic.gameObject).spriteNames = new List<string>(picts);
			// The side pictures get switches of 1, 3 and 5.
			pic.switches = 2 * n + 1;
			pic.centerPic = center;
			pic.doorController = c;
			c.items[n] = pic.gameObject;
		}
		GameObject room = Play.Load(82);
		// Each second the pictures change; a side picture is tapped when it shows the centre's.
		string match = null;
		// Five matches are needed, although there are only three side pictures.
		for (int hit = 0; hit < 5; hit++) {
			Engine.Run(1);
			// Array.Find returns the first of Pic0 to Pic2 whose spriteId equals Center's, or
			// null. The lambda also stores that name in match, and 100 is passed as Until's second
			// argument.
			Play.Until(() => (match = System.Array.Find(new[] { "Pic0", "Pic1", "Pic2" },
				p => room.Get<tk2dSprite>(p).spriteId == room.Get<tk2dSprite>("Center").spriteId)) != null, 100);
			room.Tap(match, "ClickPicture");
		}
		Play.Opened(82);
	}

	[Fact]
	public void Level083TheCodeOnTheKeypadOpensTheDoor()
	{
		GameObject root = Room(83);
		KeyboardController k = Keypad(root, "5260");
		Door083KeyboardButton b = root.Button<Door083KeyboardButton>("KeyboardButton");
		b.keyboardController = k;
		b.controller = rc;
		root.Add<Door083KeyboardEventsHandler>().keyboardController = k;
		GameObject room = Play.Load(83);
		room.Tap("KeyboardButton", null);
		Type(room, "5260");
		Play.Opened(83);
	}

	[Fact]
	public void Level084BoxBatAndHatBuriedInTimeRaiseTheKey()
	{
		GameObject root = Room(84);
		Door084Ground ground = root.Button<Door084Ground>("Ground");
		ground.controller = rc;
		ground.box = root.Item("Box").gameObject;
		ground.bat = root.Item("Bat").gameObject;
		ground.hat = root.Item("Hat").gameObject;
		ground.key = root.Item("Key").gameObject;
		// The key starts at y -3. The assertion after 3.3 s expects -1.7 to three decimals, a rise
		// of 1.3.
		ground.key.transform.localPosition = new Vector3(0, -3, 0);
		root.Button<Door084OpenThisDoor>("Lock").controller = rc;
		GameObject room = Play.Load(84);
		// Each item is tapped once without a message. In the second loop each one is tapped again
		// and buried by the HideToGround tap, in the order Box, Bat, Hat.
		foreach (string item in new[] { "Box", "Bat", "Hat" }) room.Tap(item);
		foreach (string item in new[] { "Box", "Bat", "Hat" }) {
			room.Tap(item);
			room.Tap("Ground", "HideToGround");
		}
		Engine.Run(3.3f);
		Assert.Equal(-1.7f, room.Find("Key").transform.localPosition.y, 3);
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(84);
	}

	[Fact]
	public void Level085TheTeapotsBrewTheTeaThatShowsTheKey()
	{
		GameObject root = Room(85);
		Door085Water water = root.Button<Door085Water>("Water");
		water.controller = rc;
		Sprite(water.gameObject, 0);
		root.Item("TeapotMetallItem");
		PickedItem hand = root.Item("Hand");
		// The hand item's collider starts off.
		hand.collider.enabled = false;
		Door085TeapotMetall metal = root.Item("TeapotMetall", false).gameObject.Add<Door085TeapotMetall>();
		metal.gameObject.Add<Renderer>().enabled = false;
		Sprite(metal.gameObject);
		metal.controller = rc;
		metal.water = water.gameObject;
		metal.hand = hand.gameObject;
		Sprite(metal.smoke = root.Add("Smoke"), 0);
		Door085teapotBlue blue = root.Item("TeatopBlue", false).gameObject.Add<Door085teapotBlue>();
		blue.controller = rc;
		Sprite(blue.smoke = root.Add("BlueSmoke"), 0);
		Door085Tea tea = root.Button<Door085Tea>("Tea");
		tea.controller = rc;
		Sprite(tea.heater = At(root, "Heater", 0, 0, false), 0);
		PickedItem key = root.Item("Key");
		key.gameObject.Add<Door085Key>();
		key.collider.enabled = false;
		Sprite(tea.key = key.gameObject, 0);
		root.Button<Door085OpenThisDoor>("Lock").controller = rc;
		GameObject room = Play.Load(85);
		// The water is tapped once with nothing in use and again with the metal teapot item in
		// use, with half a second after each tap.
		room.Tap("Water", "ClickWater");
		Engine.Run(0.5f);
		room.Use("TeapotMetallItem");
		room.Tap("Water", "ClickWater");
		Engine.Run(0.5f);
		room.Tap("TeapotMetallItem");
		room.Tap("TeapotMetall", "ClickTeapotMetall");
		Engine.Run(1.5f);
		room.Use("Hand");
		room.Tap("TeapotMetall", "ClickTeapotMetall");
		Engine.Run(0.5f);
		room.Tap("TeapotMetall");
		room.Tap("TeatopBlue", "ClickTeapotBlue");
		Engine.Run(0.5f);
		// The blue teapot is used on the tea, and after one second the key is used on the lock.
		room.Use("TeatopBlue");
		room.Tap("Tea", "MakeTea");
		Engine.Run(1);
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(85);
	}

	[Fact]
	public void Level086TheCandleLitBehindTheClosedWindowAndTheHandThatHoldsTheKey()
	{
		GameObject root = Room(86);
		PickedItem matchBox = root.Item("MatchBox");
		matchBox.collider.enabled = false;
		Door086Window window = root.Button<Door086Window>("Window");
		window.controller = rc;
		window.matchBox = matchBox.gameObject;
		Sprite(window.windowBack = root.Add("WindowBack"), 0);
		Door086Candle candle = root.Button<Door086Candle>("Candle");
		candle.controller = rc;
		candle.windowController = window;
		Sprite(candle.flame = root.Add("Flame"), 0);
		candle.particle = At(root, "Particle", 0, 0, false);
		Sprite(candle.heck = At(root, "Heck", 0, 0, false), 0);
		Sprite(candle.heck.Add<Door086Heck>().shadow = root.Add("HeckShadow"), 0);
		PickedItem key = root.Item("Key");
		// The key starts inactive with its collider off.
		key.gameObject.SetActive(false);
		key.collider.enabled = false;
		key.gameObject.Add<Door086Key>().controller = rc;
		foreach (string side in new[] { "LeftHand", "RightHand" }) {
			Door086HeckHand hand = candle.heck.Button<Door086HeckHand>(side);
			(hand.key, hand.flame, hand.particle, hand.heck) = (key.gameObject, candle.flame, candle.particle, candle.heck);
			(hand.matchBox, hand.candleController, hand.controller) = (matchBox.gameObject, candle, rc);
			if (side == "LeftHand") candle.leftHand = hand; else candle.rightHand = hand;
		}
		Door086OpenThisDoor door = root.Button<Door086OpenThisDoor>("Lock");
		door.controller = rc;
		door.matchBox = matchBox.gameObject;
		GameObject room = Play.Load(86);
		room.Tap("Window", "ClosedWindow");
		// The window is closed and 0.3 s pass before the candle is lit with the match box.
		Engine.Run(0.3f);
		room.Use("MatchBox");
		room.Tap("Candle", "MakeFire");
		Engine.Run(0.5f);
		// The hint points at the hand that holds the key.
		room.Tap(room.Hint() == 5 ? "LeftHand" : "RightHand", "TouchHand");
		Engine.Run(0.6f);
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(86);
	}
}
