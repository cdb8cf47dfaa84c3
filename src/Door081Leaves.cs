/*
 * Lets the player chop at a leaf with the machete. Pressing the leaf while the Machete is the
 * active item arms it. The next touch that begins swings the leaf 5 degrees and back. Two
 * completed swings fade the leaf out, deactivate it and ask Door081OpenThisDoor to check whether
 * every leaf is gone.
 */
using UnityEngine;

public class Door081Leaves : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;
	private int hitCount;
	private bool isUsed;
	private bool isActive;
	private float startPos;
	public Door081OpenThisDoor doorController;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

		// The resting z angle is saved here so that each swing tweens back to it.
		startPos = gameObject.transform.localEulerAngles.z;
	}

	public void OnDown () {
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
			PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();

			// isActive keeps a held press from arming the leaf again until OnRelease or the end of
			// a swing clears it.
			if(!isActive) {
				isActive = true;
				if(pickedItem != null && pickedItem.gameObject.name.Equals("Machete")) {
					isUsed = true;
				}
			}

		}
	}

	public void OnRelease () {
		isActive = false;
		isUsed = false;
	}

	private void Check () {
		// hitCount is counted only after the return tween ends, so the second complete swing is
		// the one that removes the leaf.
		if(hitCount >= 2) {
			gameObject.collider.enabled = false;
			LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(()=>{
				gameObject.SetActive(false);
				doorController.CheckLeaves();
			});
		}
	}

	void Update () {
		if(isUsed) {
			for(int i = 0; i < Input.touches.Length; i++) {
				if(Input.touches[i].phase == TouchPhase.Began) {
					// isUsed is cleared before the tweens start, so one arming allows only one
					// swing and its single hitCount increment.
					isUsed = false;

					AudioSource.PlayClipAtPoint(gameManager.sndBlow, Vector3.zero);

					LeanTween.rotateZ(gameObject, startPos - 5f, 0.3f).setOnComplete(() => {
						LeanTween.rotateZ(gameObject, startPos, 0.3f).setOnComplete(() => {
							hitCount++;
							Check();
							isActive = false;
						});
					});
				}
			}
		}
	}
}
