/*
 * Drives the game through the Play helpers: room 1 opened and written to the prefs file at start,
 * the door opening, fading and handing over to room 4, the door closing and showing again, and an
 * unregistered room leaving the main menu up. Rooms are built with Play.Room and loaded with
 * Play.Load, and Engine.Run advances time so fades and timed steps finish before the asserts.
 */
using UnityEngine;
using Xunit;

public class CoreTests
{
	[Fact]
	public void RoomOneIsOpenFromTheStartAndSaved()
	{
		Play.Start();
		Assert.Equal(1, PlayerPrefs.GetInt("Room001State", 0));
		Assert.Contains("Room001State=1", System.IO.File.ReadAllLines(Engine.prefsPath));
	}

	[Fact]
	public void OpeningTheDoorFadesItThenLoadsTheNextRoom()
	{
		Play.Room(3);
		GameObject room = Play.Load(3);
		GameObject door = room.Find("Door");
		room.GetComponent<RoomController>().OpenDoor();
		Assert.Equal((int) DoorState.IsOpened, Play.manager.GetDoorState());
		Assert.Contains(Play.manager.sndMachineOpen, Engine.sounds);
		// Half a second in, the door is expected half faded, with alpha near 0.5; another 0.52 s,
		// 1.02 s in all, lets room 4 replace room 3.
		Engine.Run(0.5f);
		Assert.False(room.Find("Frame").activeSelf);
		Assert.True(door.activeSelf);
		Assert.InRange(door.GetComponent<tk2dSprite>().color.a, 0.45f, 0.55f);
		Engine.Run(0.52f);
		Assert.Equal((4, (int) DoorState.IsClosed), (Play.manager.GetActiveRoomId(), Play.manager.GetDoorState()));
		Assert.False(room);
		Assert.NotNull(GameObject.Find("Door004(Clone)"));
	}

	[Fact]
	public void ClosingTheDoorShowsItAgain()
	{
		Play.Room(3);
		GameObject room = Play.Load(3);
		DoorBaseControl door = room.Get<DoorBaseControl>("Door");
		door.OpenDoor();
		Engine.Run(0.6f);
		door.CloseDoor();
		Assert.True(room.Find("Frame").activeSelf);
		Assert.Equal((int) DoorState.IsClosed, Play.manager.GetDoorState());
		Engine.Run(1.1f);
		Assert.True(door.gameObject.activeSelf);
		Assert.Equal(1f, door.GetComponent<tk2dSprite>().color.a);
		Assert.Equal(3, Play.manager.GetActiveRoomId());
	}

	[Fact]
	public void ARoomNothingRegisteredLeavesThePlayerOnTheMainMenu()
	{
		Play.Start();
		Play.manager.menuController.HideMainMenu();
		Engine.Run(1);
		Play.manager.ContinueGame("Doors/Door101");
		Engine.Run(1);
		Assert.Equal(0, Play.manager.GetActiveRoomId());
		Assert.Equal(-0.4f, Play.manager.menuController.mainMenuGroup.transform.localPosition.y);
	}
}
