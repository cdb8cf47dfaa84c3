/*
 * Fades a door and its direct children out to open it, or reactivates them and fades the door back
 * in to close it, telling the GameManager in each case.
 */
using UnityEngine;

public class DoorBaseControl : MonoBehaviour {

	private GameManager gameManager;
	
	public event System.Action OnDoorOpened;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void OpenDoor()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndMachineOpen, Vector3.zero);
		LeanTween.alpha(gameObject, 0, 1).setOnComplete(() => {
			gameObject.SetActive(false);
		});
		
		foreach (Transform child in transform) {
			LeanTween.alpha(child.gameObject, 0, 0.5f).setOnComplete(() => {
				child.gameObject.SetActive(false);
			});
		}
		// This is called right away rather than after the fades, so listeners run while the door
		// is still visible.
		gameManager.CallOnDoorOpened();
	}
	
	public void CloseDoor()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndMachineOpen, Vector3.zero);
		
		foreach (Transform child in transform) {
			child.gameObject.SetActive(true);
		}
		LeanTween.alpha(gameObject, 1, 1).setOnComplete(() => {
			gameObject.SetActive(true);
		});
		gameManager.CallOnDoorClosed();
	}
}
