using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's part that scenes and prefabs (engine data, not here) would play: the objects the scripts look up
/// (game manager, menus, inventory, camera, UI manager, background music), the RoomButton prefab and a bare
/// prefab for each room. The start program and the tests build it here.
/// </summary>
public static class Scene
{
	public const int Cells = 5;

	public static GameManager Build()
	{
		// Built inactive, so that every field is set before the first message.
		GameObject world = new GameObject("World");
		world.SetActive(false);

		GameObject cameraObject = Object("Main Camera", world);
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		Object("tk2dUIManager", world).AddComponent<tk2dUIManager>();
		Object("BackgroundAudio", world).AddComponent<AudioSource>();

		GameObject managerObject = Object("GameManager", world);
		managerObject.tag = "GameManager";
		GameManager manager = managerObject.AddComponent<GameManager>();
		foreach (FieldInfo f in typeof(GameManager).GetFields()) {
			if (f.FieldType == typeof(AudioClip)) f.SetValue(manager, new AudioClip { name = f.Name });
		}

		MenuController menu = Object("Menu", world).AddComponent<MenuController>();
		manager.menuController = menu;
		menu.mainMenuGroup = Object("MainMenu", menu.gameObject);
		menu.mainMenuGroup.transform.localPosition = new Vector3(0, -0.4f, 0);
		menu.levelsMenuGroup = Object("LevelsMenu", menu.gameObject);
		menu.levelsMenuGroup.transform.localPosition = new Vector3(10, 0, 0);
		Button<MenuContinueButton>("Continue", menu.mainMenuGroup).menuController = menu;
		Button<MenuLevelsButton>("Levels", menu.mainMenuGroup).menuController = menu;
		Button<MenuGuideButton>("Guide", menu.mainMenuGroup);
		Object("Content", menu.levelsMenuGroup).AddComponent<MenuLevelsContentController>();

		GameObject inventoryObject = Object("Inventory", world);
		manager.inventoryAnimator = inventoryObject.AddComponent<Animator>();
		manager.inventoryController = inventoryObject.AddComponent<InventoryController>();
		manager.inventoryController.cells = new InventoryCell[Cells];
		for (int i = 0; i < Cells; i++) {
			GameObject cell = Object("Cell" + (i + 1), inventoryObject);
			cell.tag = cell.name;
			cell.transform.position = new Vector3(-2 + i, -4.5f, -2);
			manager.inventoryController.cells[i] = cell.AddComponent<InventoryCell>();
			manager.inventoryController.cells[i].inventory = manager.inventoryController;
		}

		GameObject roomButton = Engine.Prefab("RoomButton");
		MenuLevelButton levelButton = Button<MenuLevelButton>(null, roomButton);
		roomButton.AddComponent<tk2dUIUpDownButton>();
		levelButton.label = Object("Label", roomButton).AddComponent<tk2dTextMesh>();
		levelButton.background = Object("Background", roomButton);
		levelButton.background.AddComponent<tk2dSprite>();

		for (int id = 1; id <= manager.MAX_ROOM; id++) {
			Room(id);
		}
		world.SetActive(true);
		return manager;
	}

	/// <summary>
	/// A bare room prefab under "Doors/DoorNNN": the root with its RoomController, the tutorial panel and the door.
	/// </summary>
	public static RoomController Room(int id)
	{
		GameObject root = Engine.Prefab("Doors/Door" + id.ToString("D3"));
		RoomController room = root.AddComponent<RoomController>();
		room.tutorialAnimator = Object("Tutorial", root).AddComponent<Animator>();
		room.tutorialAnimator.transform.localPosition = new Vector3(10, 0, 0);
		room.door = Object("Door", root).AddComponent<DoorBaseControl>();
		room.door.gameObject.AddComponent<tk2dSprite>();
		Object("Frame", room.door.gameObject).AddComponent<tk2dSprite>();
		return room;
	}

	public static GameObject Object(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// A touchable object: a UI item with its collider, and the script that the item drives. With a null name the
	/// script goes on the parent itself.
	/// </summary>
	public static T Button<T>(string name, GameObject parent) where T : MonoBehaviour, new()
	{
		GameObject go = name == null ? parent : Object(name, parent);
		tk2dUIItem item = go.AddComponent<tk2dUIItem>();
		go.AddComponent<Collider>();
		T script = go.AddComponent<T>();
		if (script is tk2dUIBaseItemControl control) control.uiItem = item;
		return script;
	}
}
