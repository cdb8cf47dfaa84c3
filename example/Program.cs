using System;
using UnityEngine;

// The start: builds the scene, runs frames and prints what the game shows. Progress is saved beside the program,
// so a second run continues from the room the first one reached.
GameManager manager = Scene.Build();
MenuController menu = manager.menuController;
Engine.Run(1);
Console.WriteLine("Main menu at y {0:F1}, levels menu at x {1:F1}", menu.mainMenuGroup.transform.localPosition.y,
	menu.levelsMenuGroup.transform.localPosition.x);

string unlocked = "";
int buttons = 0;
foreach (Transform button in menu.levelsMenuGroup.transform.FindChild("Content")) {
	MenuLevelButton level = button.GetComponent<MenuLevelButton>();
	buttons++;
	if (level.label.text != "@") unlocked += " " + level.levelName;
}
Console.WriteLine("Levels grid: {0} rooms, unlocked:{1}", buttons, unlocked);
Console.WriteLine("Saved: last opened room {0}", PlayerPrefs.GetInt("LastOpenedRoomID", 1));

Engine.Tap(menu.mainMenuGroup.transform.FindChild("Continue").gameObject);
Engine.Run(1);
Console.WriteLine("Continue: main menu at y {0:F1}; room {1:D3} on show ({2}), door {3}",
	menu.mainMenuGroup.transform.localPosition.y, manager.GetActiveRoomId(),
	GameObject.Find("Door" + manager.GetActiveRoomId().ToString("D3") + "(Clone)") ? "loaded" : "missing",
	(DoorState) manager.GetDoorState());
