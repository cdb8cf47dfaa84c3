using UnityEngine;

/// <summary>
/// Sits on each room prefab's root. The room's scripts show their hints on tutorialAnimator and open the door
/// through OpenDoor; they save their progress themselves.
/// </summary>
public class RoomController : MonoBehaviour
{
	public Animator tutorialAnimator;
	public DoorBaseControl door;

	public void OpenDoor()
	{
		door.OpenDoor();
	}
}
