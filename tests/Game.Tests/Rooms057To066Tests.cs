/*
 * Plays levels 057 to 066 through to an open door. Each test builds the room's objects under Room,
 * wires them with tuple assignments, loads, and then feeds taps, item uses, drags and rubs until
 * Play.Opened. The local helpers switch colliders or renderers off, add sprites with named frames
 * and hold touches. The collider and renderer helpers return their argument, so they can wrap a
 * value inline inside an assignment. Several steps wait with Play.Until on an active flag, a
 * collider or a position rather than a fixed delay.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Levels 057 to 066, each played through its prefab's entry points as a player would.</summary>
public class Rooms057To066Tests
{
	/// <summary>A collider off until the room turns it on.</summary>
	static T Untouched<T>(T c) where T : Component
	{
		// Needs a collider already on the component's object; returns the same component so the
		// call can sit inside an assignment.
		c.collider.enabled = false;
		return c;
	}

	/// <summary>A renderer off until the room shows the object.</summary>
	static T Unseen<T>(T c) where T : Component
	{
		// Adds the renderer rather than finding an existing one, then switches it off.
		c.gameObject.Add<Renderer>().enabled = false;
		return c;
	}

	/// <summary>A sprite with its collection's names in id order.</summary>
	static void Sprite(GameObject go, string names) { go.Add<tk2dSprite>().spriteNames = new List<string>(names.Split(' ')); }

	/// <summary>
	/// Sends no Ended phase: after the run the touches are simply cleared.
	/// </summary>
	static void Rub(TouchPhase phase, float seconds)
	{
		Input.touches = new[] { new Touch { phase = phase } };
		Engine.Run(seconds);
		Input.touches = new Touch[0];
	}

	[Fact]
	public void Level057ChainHookBallSwingThenKey()
	{
		GameObject root = Room(57);
		// The ball item starts at (-1, -2) and is later dragged onto the hook's set position, (1,
		// 0.5).
		GameObject ballItem = Untouched(root.Button<tk2dUIDragItem>("BallItem")).gameObject;
		ballItem.transform.localPosition = new Vector3(-1, -2, 0);
		Door057Hoock hook = root.Button<Door057Hoock>("Hoock");
		hook.transform.localPosition = new Vector3(1, 0.5f, 0);
		(hook.controller, hook.ballItem, hook.ball) = (rc, ballItem, Hidden(root.Add("Ball")));
		Door057Chain chain = root.Button<Door057Chain>("Chain");
		// The chain is pulled 0.4 down, to y -1.3; it holds the hook hidden and unseen, and the
		// test waits for Hoock to become active.
		chain.transform.localPosition = new Vector3(0, -0.9f, 0);
		(chain.controller, chain.hoockItem, chain.hoock) = (rc, Untouched(root.Item("HoockItem")).gameObject, Hidden(Unseen(hook).gameObject));
		Door057ChainWrapper wrapper = Untouched(root.Button<Door057ChainWrapper>("ChainWrapper"));
		// The wrapper starts at (0, 2) and is dragged 2 to the right; it holds the key with its
		// collider off, and the hook points back at the wrapper.
		wrapper.transform.localPosition = new Vector3(0, 2, 0);
		(wrapper.controller, wrapper.wall, wrapper.ruins) = (rc, root.Add("Wall"), Hidden(root.Add("Ruins")));
		(wrapper.key, wrapper.items, hook.chainWrapper) = (Untouched(root.Item("Key")).gameObject, new[] { root.Add("Bricks") }, wrapper.gameObject);
		root.Button<Door057OpenThisDoor>("Lock").controller = rc;
		GameObject room = Play.Load(57);
		room.Drag("Chain", new Vector3(0, -1.3f, 0));
		Play.Until(() => room.Find("Hoock").activeSelf);
		room.Use("HoockItem");
		room.Tap("Hoock", "MakeHoock");
		// The drag target is the position given to the hook at setup.
		room.Drag("BallItem", hook.transform.localPosition);
		// The ball must be active straight after the drag, with no wait.
		Assert.True(room.Find("Ball").activeSelf);
		room.Drag("ChainWrapper", new Vector3(2, 2, 0));
		// The key is used once Ruins is active.
		Play.Until(() => room.Find("Ruins").activeSelf);
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(57);
	}

	/// <summary>The board shows 23 letters; the code is the letters 13, 14, 4 and 12. Where the shuffle left one out,
	/// a wrong letter reshuffles.</summary>
	[Fact]
	public void Level058TheCodeLettersInTurn()
	{
		GameObject root = Room(58);
		root.tag = "Room";
		Door058Controller letters = root.Add<Door058Controller>();
		// The valid value is the four code names joined: 13, 14, 4 and 12 give 1314412.
		Door058LetterList board = root.Button<Door058LetterList>("Board");
		(letters.validValue, letters.controller, letters.letterList, board.latters) = ("1314412", rc, board, new GameObject[23]);
		for (int i = 0; i < 23; i++) {
			Door058Latter latter = board.gameObject.Button<Door058Latter>("Letter" + i);
			// Each letter serves as its own back, with a Shirt child.
			latter.gameObject.Add<tk2dSprite>();
			(latter.back, latter.shirt, board.latters[i]) = (latter.gameObject, latter.gameObject.Add("Shirt"), latter.gameObject);
		}
		GameObject room = Play.Load(58);
		room.Tap("Board", "HideBack");
		Engine.Run(2.5f);
		string[] code = { "13", "14", "4", "12" };
		// While room.Find finds no object for any of the four names, a letter not named 13 is
		// tapped to reshuffle, with 0.3 s after each tap.
		while (code.Any(c => !room.Find(c))) {
			room.Tap(room.Get<Door058LetterList>("Board").latters.First(l => l.name != code[0]).name, "HideBack");
			Engine.Run(0.3f);
		}
		// Once all four names are on the board, they are tapped in code order, 0.2 s apart.
		foreach (string c in code) {
			room.Tap(c, "HideBack");
			Engine.Run(0.2f);
		}
		Play.Opened(58);
	}

	[Fact]
	public void Level059HoldTheSliderPutOutTheFlamesBreakTheGlass()
	{
		GameObject root = Room(59);
		Door059Button button = Untouched(root.Button<Door059Button>("GlassButton"));
		button.controller = rc;
		// Seven frames in id order, Glass0 to Glass5 and then BrokenGlassButton.
		Sprite(button.gameObject, "Glass0 Glass1 Glass2 Glass3 Glass4 Glass5 BrokenGlassButton");
		// The slider holds the hidden glass button and the hammer item with its collider off.
		Door059SlideButton slider = root.Button<Door059SlideButton>("Slider");
		(slider.controller, slider.button, slider.hummer) = (rc, Hidden(button.gameObject), Untouched(root.Item("Hummer")).gameObject);
		Door059FlameController flames = root.Add("Flames").Add<Door059FlameController>();
		(flames.controller, flames.button) = (rc, button.gameObject);
		(flames.flame1, flames.flame2) = (root.Add("Flame1"), root.Add("Flame2"));
		foreach (GameObject flame in new[] { flames.flame1, flames.flame2 }) {
			// Each flame gets its own script pointing back at the shared flame controller.
			Door059Flame f = flame.Button<Door059Flame>(null);
			(f.controller, f.flameController) = (rc, flames);
		}
		root.Item("Extinguisher");
		GameObject room = Play.Load(59);
		room.Tap("Slider", "OnDownButton");
		// The slider is held with a Stationary touch for 1.1 s.
		Rub(TouchPhase.Stationary, 1.1f);
		room.Use("Extinguisher");
		room.Tap("Flame1", "ExtinguisherFlame");
		room.Tap("Flame2", "ExtinguisherFlame");
		// 0.6 s after the second flame, the hammer is used and BrokenGlass is tapped twice.
		Engine.Run(0.6f);
		room.Use("Hummer");
		room.Tap("GlassButton", "BrokenGlass");
		room.Tap("GlassButton", "BrokenGlass");
		Play.Opened(59);
	}

	[Fact]
	public void Level060GravityOffAndOnBreaksTheBoxForTheCard()
	{
		GameObject root = Room(60);
		Door060GravityButton gravitySwitch = Unseen(root.Button<Door060GravityButton>("Switch"));
		GameObject box = root.Add("Box");
		box.Add<tk2dSprite>();
		Door060Gravity gravity = box.Add<Door060Gravity>();
		(gravity.timeToUp, gravity.height, gravity.shadow, gravity.controller) = (1, 1, root.Add("Shadow"), rc);
		(gravity.animator, gravity.btnController) = (box.Add<Animator>(), gravitySwitch);
		// The card starts hidden inside the box script; the test waits for it to become active.
		Door060Box boxCard = box.Add<Door060Box>();
		(boxCard.card, boxCard.button, boxCard.controller) = (Hidden(root.Item("Card").gameObject), root.Add("BoxButton"), rc);
		(gravitySwitch.items, gravitySwitch.controller) = (new[] { box }, rc);
		Door060Lock cardLock = root.Button<Door060Lock>("Lock");
		(cardLock.controller, cardLock.card, cardLock.lamp) = (rc, Hidden(root.Add("CardInLock")), Hidden(root.Add("Lamp")));
		GameObject room = Play.Load(60);
		room.Tap("Switch");
		// 1.1 s passes between the two switch taps, just over the timeToUp of 1.
		Engine.Run(1.1f);
		room.Tap("Switch");
		Play.Until(() => room.Find("Card").activeSelf);
		room.Use("Card");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(60);
	}

	/// <summary>Eight lit bricks; brick n puts out itself and the next, so the password 1357 puts out all. A wrong
	/// brick first, then the hinted ones fall short, and the reset starts over.</summary>
	[Fact]
	public void Level061PutOutAllBricksAfterAReset()
	{
		GameObject root = Room(61);
		Door061Controller wall = root.Add("Wall").Add<Door061Controller>();
		(wall.controller, wall.validPassword, wall.bricks) = (rc, "1357", new GameObject[8]);
		// Bricks are built from 8 down to 1, so bricks[i + 1] is already set when brick i takes it
		// as its second stone; brick 8 has only itself.
		for (int i = 7; i >= 0; i--) {
			Door061Button brick = root.Button<Door061Button>("B" + (i + 1));
			Sprite(brick.gameObject, "LightenBrick BrickInWall");
			(brick.buttonController, brick.doorController, brick.value, wall.bricks[i]) = (wall, wall, (i + 1).ToString(), brick.gameObject);
			// With these pairs, 1357 covers 1-2, 3-4, 5-6 and 7-8, so all eight bricks.
			brick.stones = i == 7 ? new[] { brick.gameObject } : new[] { brick.gameObject, wall.bricks[i + 1] };
		}
		Door061Reset reset = root.Button<Door061Reset>("BR");
		(reset.items, reset.controller, reset.doorController, reset.value) = (wall.bricks, rc, wall, "0");
		GameObject room = Play.Load(61);
		// 'R' maps to the object BR and the Reset message, and every other digit c taps Bc with
		// ActivityStone, so the run is B3, B1, B3, B5, B7 and then BR.
		foreach (char c in "31357R") room.Tap("B" + c, c == 'R' ? "Reset" : "ActivityStone");
		Assert.Equal(1, room.Hint());
		foreach (char c in "1357") room.Tap("B" + c, "ActivityStone");
		Play.Opened(61);
	}

	[Fact]
	public void Level062BrewStirAndTakeTheKey()
	{
		GameObject root = Room(62);
		Door062Boiler boiler = root.Button<Door062Boiler>("Boiler");
		boiler.gameObject.Add<tk2dSprite>();
		(boiler.controller, boiler.water1, boiler.feather) = (rc, root.Add("Water"), Untouched(root.Item("Feather")).gameObject);
		(boiler.tail, boiler.spoon) = (Untouched(root.Item("Tail")).gameObject, Untouched(root.Item("Spoon")).gameObject);
		boiler.water1.Add<tk2dSprite>();
		root.Item("DragonEye");
		// The mixing script starts disabled on the boiler.
		Door062Mix mix = boiler.gameObject.Add<Door062Mix>();
		(mix.enabled, mix.controller, mix.smoke, mix.key) = (false, rc, Hidden(root.Add("Smoke")), Untouched(root.Item("Key")).gameObject);
		root.Button<Door062OpenThisDoor>("Lock").controller = rc;
		GameObject room = Play.Load(62);
		// Dragon eye, feather and tail go in this order, each used and then followed by
		// ClickOnBoiler.
		foreach (string item in new[] { "DragonEye", "Feather", "Tail" }) {
			room.Use(item);
			room.Tap("Boiler", "ClickOnBoiler");
		}
		room.Use("Spoon");
		room.Tap("Boiler", "OnDownButton");
		// The spoon stirs as a Moved touch rubbed for 1.1 s; the key is used once its collider is
		// on.
		Rub(TouchPhase.Moved, 1.1f);
		Play.Until(() => room.Find("Key").collider.enabled);
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(62);
	}

	[Fact]
	public void Level063ShakeDownTheBalalaikaThenTheHat()
	{
		GameObject root = Room(63);
		// The shake script sits on the balalaika item, which is created with enabled false.
		Door063ShakePhone shake = root.Item("BalalaikaItem", enabled: false).gameObject.Add<Door063ShakePhone>();
		(shake.controller, shake.roofPart) = (rc, root.Add("RoofPart"));
		Door063Balalaika balalaika = Unseen(root.Button<Door063Balalaika>("Balalaika"));
		(balalaika.controller, balalaika.paw, balalaika.hat) = (rc, root.Add("Paw"), Untouched(root.Item("HatItem")).gameObject);
		Door063Head head = Unseen(root.Button<Door063Head>("Head"));
		(head.controller, head.headAnimator, head.pawAnimator) = (rc, head.gameObject.Add<Animator>(), balalaika.paw.Add<Animator>());
		// Both animators start disabled.
		head.headAnimator.enabled = head.pawAnimator.enabled = false;
		head.sound = Hidden(root.Add("Sound"));
		GameObject room = Play.Load(63);
		// (0, -2.5, 0) is 2.5 times the upright rest of (0, -1, 0); it is held 0.6 s before going
		// back to upright rest.
		Input.acceleration = new Vector3(0, -2.5f, 0);
		Engine.Run(0.6f);
		Input.acceleration = new Vector3(0, -1, 0);
		room.Use("BalalaikaItem");
		room.Tap("Balalaika", "MakeBalalaika");
		room.Use("HatItem");
		room.Tap("Head", "MakeHat");
		Play.Opened(63);
	}

	/// <summary>The keypad, hidden off screen, takes the code 5820 that the paper's matrix shows.</summary>
	[Fact]
	public void Level064ReadTheMatrixThenTypeTheCode()
	{
		GameObject root = Room(64);
		// The keypad is placed at x -5, off screen.
		KeyboardController keypad = root.Add("Keypad").Add<KeyboardController>();
		(keypad.validValue, keypad.transform.localPosition) = ("5820", new Vector3(-5, 0, 0));
		for (int key = 0; key < 10; key++) {
			// Keys Key0 to Key9 each take their own digit as value, so tapping Key5 enters 5.
			KeyboardButton button = keypad.gameObject.Button<KeyboardButton>("Key" + key);
			(button.value, button.keyboardController) = (key.ToString(), keypad);
		}
		// Hidden only after its keys are built under it.
		Hidden(keypad.gameObject);
		Door064KeyboardButton opener = root.Button<Door064KeyboardButton>("KeyboardButton");
		(opener.keyboardController, opener.controller) = (keypad, rc);
		Door064Paper paper = root.Button<Door064Paper>("Paper");
		Door064Matrix matrix = root.Button<Door064Matrix>("Matrix");
		(matrix.transform.localPosition, matrix.papperController) = (new Vector3(0, 6.2f, 0), paper);
		(paper.keyboard, paper.matrixController) = (keypad.gameObject, matrix);
		Door064KeyboardEventsHandler handler = root.Add<Door064KeyboardEventsHandler>();
		(handler.keyboardController, handler.paper) = (keypad, paper.gameObject);
		GameObject room = Play.Load(64);
		room.Tap("Paper", "ClickPaper");
		// The matrix starts at y 6.2, and the test waits for it to drop below 0 before clicking
		// it.
		Play.Until(() => room.Find("Matrix").transform.localPosition.y < 0);
		room.Tap("Matrix", "EnyAreaClick");
		Engine.Run(1.1f);
		room.Tap("KeyboardButton", null);
		// Each digit is a single tap on its key; once 5820 is in, the keypad must be inactive.
		foreach (char c in "5820") room.Tap("Key" + c);
		Assert.False(room.Find("Keypad").activeSelf);
		Play.Opened(64);
	}

	[Fact]
	public void Level065ValveFoamInTheMugAndTheGoblinsKey()
	{
		GameObject root = Room(65);
		root.Item("ValveItem");
		GameObject foam = root.Add("PenaItem"), mugItem = Untouched(root.Item("MugItem")).gameObject;
		// The foam item is a sprite with alpha 0, shared by the mug and the valve.
		foam.Add<tk2dSprite>().color = new Color(1, 1, 1, 0);
		// The key starts hidden with its collider off, and the goblin is the only item the mug
		// hides.
		Door065Mug mug = Unseen(root.Button<Door065Mug>("Mug"));
		(mug.controller, mug.penaItem, mug.pena, mug.handKey) = (rc, foam, Hidden(root.Add("Pena")), root.Add("HandKey"));
		(mug.key, mug.hand, mug.itemsForHide) = (Hidden(Untouched(root.Item("Key")).gameObject), root.Add("Hand"), new[] { root.Add("Goblin") });
		mug.hand.Add<Collider>();
		// The valve holds the mug object hidden.
		Door065Valve valve = Unseen(root.Button<Door065Valve>("Valve"));
		(valve.controller, valve.penaItem, valve.mugItem, valve.mug) = (rc, foam, mugItem, Hidden(mug.gameObject));
		root.Button<Door065OpenThisDoor>("Lock").controller = rc;
		GameObject room = Play.Load(65);
		room.Use("ValveItem");
		// The valve is clicked twice, after the valve item and after the mug item; the mug item is
		// then tapped and the mug clicked.
		room.Tap("Valve", "ClickValve");
		room.Use("MugItem");
		room.Tap("Valve", "ClickValve");
		room.Tap("MugItem");
		room.Tap("Mug", "ClickMug");
		Play.Until(() => room.Find("Key").collider.enabled);
		room.Use("Key");
		room.Tap("Lock", "OpenThisDoor");
		Play.Opened(65);
	}

	/// <summary>The zoomed key shows the barrels' places: 3, 1, 2 and 3.</summary>
	[Fact]
	public void Level066CarpetLoupeAndTheBarrels()
	{
		GameObject root = Room(66);
		Door066Carpet carpet = root.Button<Door066Carpet>("Carpet");
		(carpet.controller, carpet.carpet, carpet.carpetPart) = (rc, carpet.gameObject, Hidden(root.Add("CarpetPart")));
		// The loupe is a child of the hidden carpet part and is used after the carpet is dragged
		// to (-0.5, 0.5, 0).
		Door066Button open = root.Button<Door066Button>("OpenButton");
		(open.controller, open.loupe, open.barrel) = (rc, carpet.carpetPart.Item("Loupe").gameObject, new GameObject[4]);
		Door066Key key = root.Button<Door066Key>("Key");
		(key.controller, key.btnController, key.zoomedKey) = (rc, open, Untouched(root.Add("ZoomedKey").Add<Collider>()).gameObject);
		for (int i = 0; i < 4; i++) {
			// Every barrel starts at pos 1, with right positions 3, 1, 2 and 3.
			Door066Barrel barrel = root.Button<Door066Barrel>("Barrel" + i);
			(barrel.pos, barrel.rightPos, open.barrel[i]) = (1, new[] { 3, 1, 2, 3 }[i], barrel.gameObject);
		}
		GameObject room = Play.Load(66);
		room.Drag("Carpet", new Vector3(-0.5f, 0.5f, 0));
		room.Use("Loupe");
		room.Tap("Key", "ClickOnKey");
		// Barrels 0 to 3 are tapped 2, 0, 1 and 2 times, each count being the difference between
		// its rightPos and the starting pos of 1.
		foreach (char c in "00233") room.Tap("Barrel" + c, "ChangePosition");
		room.Tap("OpenButton", "ClickOpenButton");
		Play.Opened(66);
	}
}
