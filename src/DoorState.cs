/// <summary>
/// The state GameManager.GetDoorState returns, as an int: 0 while the room's puzzle is playable, 2 once its door
/// has opened and the player is still in the room.
/// </summary>
public enum DoorState
{
	IsClosed,
	DoorOpening,
	IsOpened
}
