using UnityEngine;

/// <summary>
/// Sits on the object tagged GameManager. Loads the rooms (prefabs under Resources/Doors), keeps the active room and
/// its door state, and holds the menus, the inventory and the sounds the rooms play.
/// </summary>
public class GameManager : MonoBehaviour
{
	public int MAX_ROOM = 100;
	public MenuController menuController;
	public Animator inventoryAnimator;
	public InventoryController inventoryController;

	public AudioClip sndTick, sndTouch, sndTouch2, sndPushToInventory, sndMagic, sndClick, sndClick2, sndDz, sndBeep,
		sndBeep2, sndSnake, sndBlow, sndGlass, sndCrow, sndMatches, sndLaughter, sndHey, sndOwl, sndMachineOpen,
		sndChildeLaugh, sndStartEngine, sndScream, sndRoar, sndNogMetal, sndMetal, sndGun, sndGenerator, sndFear,
		sndClock, fireIgnite;

	private GameObject room;
	private int activeRoomId;
	private DoorState doorState = DoorState.IsClosed;

	void Start()
	{
		// Room 1 is open from the start; the rooms unlock the others as their doors open.
		PlayerPrefs.SetInt("Room001State", 1);
		PlayerPrefs.Save();
	}

	public InventoryController GetInventoryController()
	{
		return inventoryController;
	}

	public int GetDoorState()
	{
		return (int) doorState;
	}

	public int GetActiveRoomId()
	{
		return activeRoomId;
	}

	/// <summary>
	/// Loads the last room opened, the first one on a fresh install.
	/// </summary>
	public void ContinueGame()
	{
		ContinueGame("Doors/Door" + PlayerPrefs.GetInt("LastOpenedRoomID", 1).ToString("D3"));
	}

	/// <summary>
	/// Replaces the room on show by the prefab at this Resources path, such as "Doors/Door007". Without one the
	/// player is back on the main menu.
	/// </summary>
	public void ContinueGame(string path)
	{
		if (room) {
			Destroy(room);
		}
		doorState = DoorState.IsClosed;
		GameObject prefab = Resources.Load(path) as GameObject;
		if (prefab == null) {
			room = null;
			activeRoomId = 0;
			menuController.ShowMainMenu();
			return;
		}
		room = Instantiate(prefab) as GameObject;
		activeRoomId = int.Parse(path.Substring(path.Length - 3));
	}

	/// <summary>
	/// Raised by the door as it starts to fade; once it has faded (1 s) the next room is loaded.
	/// </summary>
	public void CallOnDoorOpened()
	{
		doorState = DoorState.IsOpened;
		Invoke("OpenNextRoom", 1f);
	}

	public void CallOnDoorClosed()
	{
		doorState = DoorState.IsClosed;
	}

	private void OpenNextRoom()
	{
		if (doorState == DoorState.IsOpened) {
			ContinueGame("Doors/Door" + (activeRoomId + 1).ToString("D3"));
		}
	}
}
