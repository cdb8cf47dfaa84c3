/*
 * Builds a fresh scene and drives its menu, checking where the main and levels groups sit after
 * each show or hide. It also checks what Continue and the level buttons load from saved prefs, how
 * the level grid reflects unlocked rooms, and what the guide link records. After an action, each
 * test steps or runs the engine before it asserts. MainY and LevelsX read each group's position,
 * and LevelButton gets a grid button by its place in Content.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Goes through Play.Find, a depth-first search by name that also reaches inactive objects
	/// under the menu controller.
	/// </summary>
	static GameObject Menu(string name) { return Play.manager.menuController.gameObject.Find(name); }

	static float MainY() { return Play.manager.menuController.mainMenuGroup.transform.localPosition.y; }
	static float LevelsX() { return Play.manager.menuController.levelsMenuGroup.transform.localPosition.x; }

	/// <summary>
	/// Returns the id-th child of Content, counting from 1: id 1 is the first child, and id 0 or an
	/// id past the child count returns null, since the decrement never reaches zero.
	/// </summary>
	static MenuLevelButton LevelButton(int id)
	{
		foreach (Transform button in Menu("Content").transform) {
			if (--id == 0) return button.GetComponent<MenuLevelButton>();
		}
		return null;
	}

	[Fact]
	public void ShowAndHideMoveBothGroupsToTheirPlaces()
	{
		MenuController menu = Play.Start().menuController;
		menu.ShowLevelsMenu();
		Engine.Run(1);
		// After one second of frames, showing the levels menu puts the main group at y 6 and the
		// levels group at x 0; the tuple checks both at once.
		Assert.Equal((6.0f, 0.0f), (MainY(), LevelsX()));
		menu.HideLevelsMenu();
		Engine.Run(1);
		Assert.Equal(10.0f, LevelsX());
		menu.ShowMainMenu();
		Engine.Run(1);
		Assert.Equal((-0.4f, 10.0f), (MainY(), LevelsX()));
		menu.HideMainMenu();
		Engine.Run(1);
		Assert.Equal(6.0f, MainY());
	}

	[Fact]
	public void ContinueLoadsTheSavedRoomUnlessPastTheLast()
	{
		Play.Start();
		// Set after the scene is built, so this only matters if Continue reads the pref when it is
		// tapped.
		PlayerPrefs.SetInt("LastOpenedRoomID", 7);
		Menu("Menu").Tap("Continue", null);
		Assert.Equal(7, Play.manager.GetActiveRoomId());
		Assert.NotNull(GameObject.Find("Door007(Clone)"));
		Engine.Run(1);
		Assert.Equal(6.0f, MainY());

		Play.Start();
		// 101 is past the grid's 100 buttons, so Continue leaves room 0 active and the main group
		// back at y -0.4.
		PlayerPrefs.SetInt("LastOpenedRoomID", 101);
		Menu("Menu").Tap("Continue", null);
		Engine.Run(1);
		Assert.Equal((0, -0.4f), (Play.manager.GetActiveRoomId(), MainY()));
	}

	[Fact]
	public void LevelsButtonShowsTheGridAndTheInventoryButton()
	{
		Play.Start();
		Menu("Menu").Tap("Levels", null);
		Engine.Run(1);
		Assert.Equal((6.0f, 0.0f), (MainY(), LevelsX()));
		Assert.True(Play.manager.inventoryAnimator.GetBool("MenuButtonShow"));
	}

	[Fact]
	public void GridHasAHundredButtonsAndShowsOnlyUnlockedRooms()
	{
		// Builds the scene by hand instead of through Play.Start, so the unlock pref exists before
		// the grid is made; two frames pass before it is read.
		Engine.Reset();
		PlayerPrefs.SetInt("Room005State", 1);
		Play.manager = Scene.Build();
		Engine.Step();
		Engine.Step();
		int id = 0;
		foreach (Transform button in Menu("Content").transform) {
			MenuLevelButton level = button.GetComponent<MenuLevelButton>();
			id++;
			Assert.Equal(id.ToString("D3"), level.levelName);
			// Room 1 counts as open with no saved state, and room 5 is open through the pref set
			// above; every other button shows "@" and the disabled background.
			bool open = id == 1 || id == 5;
			Assert.Equal(open ? level.levelName : "@", level.label.text);
			Assert.Equal(level.label, button.FindChild("Label").GetComponent<tk2dTextMesh>());
			tk2dSprite background = level.background.GetComponent<tk2dSprite>();
			Assert.Equal(open ? "MenuLevelButtonBackground" : "MenuLevelButtonDisabledBackground", background.spriteNames[background.spriteId]);
			Assert.Equal(open, button.GetComponent<tk2dUIUpDownButton>().enabled);
		}
		Assert.Equal(100, id);
		// Unity's Vector3 == compares within a small tolerance, so float rounding in the layout
		// does not fail this check.
		Assert.True(new Vector3(1.64f, 0.82f, 0) == LevelButton(8).transform.localPosition);
	}

	[Fact]
	public void LevelButtonLoadsAnUnlockedRoomOnly()
	{
		Play.Start();
		Engine.Step();
		// Button 2 is locked but still takes the touch; the assert below shows that no room loads.
		Assert.True(Engine.Tap(LevelButton(2).gameObject));
		Engine.Step();
		Assert.Equal(0, Play.manager.GetActiveRoomId());
		Assert.True(Engine.Tap(LevelButton(1).gameObject));
		Engine.Step();
		Assert.Equal(1, Play.manager.GetActiveRoomId());
	}

	[Fact]
	public void GuideLinkLogsTheTapThenOpensTheWalkthrough()
	{
		Play.Start();
		Menu("Menu").Tap("Guide", "OpenGuideWebSite");
		Assert.Equal(new[] { "TapOnLink_Guide" }, Engine.analytics);
		Assert.Equal(new[] { "http://www.walkthroughs.example/hidden-escape-walkthrough.html" }, Engine.urls);
	}
}
