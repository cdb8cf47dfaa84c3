using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests share: a fresh scene, a room prefab to fill, loading it as the game does, and the player's touches.
/// </summary>
public static class Play
{
	public static GameManager manager;
	/// <summary>The RoomController of the prefab that Room made last.</summary>
	public static RoomController rc;

	/// <summary>A fresh scene (empty prefs) after its first frame.</summary>
	public static GameManager Start()
	{
		Engine.Reset();
		manager = Scene.Build();
		Engine.Step();
		return manager;
	}

	/// <summary>A fresh scene and room id's bare prefab, for the test to fill as the room's prefab would be.</summary>
	public static GameObject Room(int id)
	{
		Start();
		rc = Scene.Room(id);
		return rc.gameObject;
	}

	/// <summary>Loads the room as a level button does, and runs its first frame.</summary>
	public static GameObject Load(int id)
	{
		manager.ContinueGame("Doors/Door" + id.ToString("D3"));
		Engine.Step();
		return GameObject.Find("Door" + id.ToString("D3") + "(Clone)");
	}

	public static GameObject Add(this GameObject parent, string name) { return Scene.Object(name, parent); }

	public static T Add<T>(this GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

	/// <summary>A touchable object with its script; see Scene.Button.</summary>
	public static T Button<T>(this GameObject parent, string name) where T : MonoBehaviour, new() { return Scene.Button<T>(name, parent); }

	/// <summary>An item the player can pick up, named as the rooms match it.</summary>
	public static PickedItem Item(this GameObject parent, string name, bool enabled = true)
	{
		PickedItem item = Scene.Button<PickedItem>(name, parent);
		item.enabled = enabled;
		return item;
	}

	/// <summary>The object of that name under root, inactive ones included.</summary>
	public static GameObject Find(this GameObject root, string name)
	{
		if (root.name == name) return root;
		foreach (Transform child in root.transform) {
			GameObject found = child.gameObject.Find(name);
			if (found) return found;
		}
		return null;
	}

	public static T Get<T>(this GameObject root, string name) where T : class { return root.Find(name).GetComponent<T>(); }

	/// <summary>Taps the object, sending the message its UI item sends; fails where no touch reaches it.</summary>
	public static void Tap(this GameObject root, string name, string message = "Click")
	{
		Assert.True(Engine.Tap(root.Find(name), message), name + " can't be touched");
		Engine.Step();
	}

	/// <summary>Picks the item up and selects it, as two taps on it do.</summary>
	public static void Use(this GameObject root, string item)
	{
		root.Tap(item);
		root.Tap(item);
	}

	/// <summary>The screen point that the main camera shows at this world point.</summary>
	public static Vector2 Screen(Vector3 world)
	{
		Vector3 c = Camera.main.transform.position;
		float scale = UnityEngine.Screen.height / 2f / Camera.main.orthographicSize;
		return new Vector2((world.x - c.x) * scale + UnityEngine.Screen.width / 2f, (world.y - c.y) * scale + UnityEngine.Screen.height / 2f);
	}

	/// <summary>Drags the object by its UI item to a world point, frame by frame, and lets go.</summary>
	public static void Drag(this GameObject root, string name, Vector3 to, int frames = 10)
	{
		GameObject go = root.Find(name);
		Vector3 from = go.transform.position;
		Assert.True(Engine.Press(go, Screen(from)), name + " can't be touched");
		Engine.Step();
		for (int i = 1; i <= frames; i++) {
			Engine.Drag(go, Screen(Vector3.Lerp(from, to, i / (float) frames)));
			Engine.Step();
		}
		Engine.Release(go);
		Engine.Step();
	}

	/// <summary>Steps frames until the condition holds, for at most the given seconds.</summary>
	public static void Until(Func<bool> condition, float seconds = 10)
	{
		for (float t = 0; !condition() && t < seconds; t += 0.02f) Engine.Step();
		Assert.True(condition(), "not reached in " + seconds + " s");
	}

	/// <summary>The room's door is open and the next room unlocked and saved.</summary>
	public static void Opened(int id)
	{
		Until(() => manager.GetDoorState() == (int) DoorState.IsOpened);
		Assert.Equal(id + 1, PlayerPrefs.GetInt("LastOpenedRoomID", 1));
		Assert.Equal(1, PlayerPrefs.GetInt("Room" + (id + 1).ToString("D3") + "State", 0));
		Assert.Empty(Engine.errors);
	}

	/// <summary>An object the prefab holds inactive until the room shows it.</summary>
	public static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>An object whose collider the prefab holds off until the room turns it on.</summary>
	public static GameObject Shut(Component c)
	{
		c.collider.enabled = false;
		return c.gameObject;
	}

	/// <summary>The room's keypad, hidden, with keys Key0..Key9 and the room's code (scene data).</summary>
	public static KeyboardController Keypad(GameObject root, string code)
	{
		KeyboardController keypad = Hidden(root.Add("Keypad")).Add<KeyboardController>();
		keypad.validValue = code;
		for (int key = 0; key < 10; key++) {
			KeyboardButton button = keypad.gameObject.Button<KeyboardButton>("Key" + key);
			button.value = key.ToString();
			button.keyboardController = keypad;
		}
		return keypad;
	}

	public static void Type(GameObject room, string code)
	{
		foreach (char c in code) room.Tap("Key" + c);
	}

	/// <summary>A tap on a UI item that sends its message to another object (the item's send-message target).</summary>
	public static void Send(GameObject room, string tapped, string target, string method)
	{
		Assert.True(Engine.Tap(room.Find(tapped)), tapped + " can't be touched");
		Engine.SendMessage(room.Find(target), method);
		Engine.Step();
	}

	/// <summary>The hint the room's tutorial panel shows.</summary>
	public static int Hint(this GameObject room) { return room.GetComponent<RoomController>().tutorialAnimator.GetInteger("State"); }
}
