/*
 * Runs the room 84 puzzle where the box, bat and hat have to be buried. Tapping the ground with
 * one of them active removes it from the inventory. Two seconds after the first tap of a batch,
 * ItemBack checks the three references. If all of them compare equal to null, the ground collider
 * is disabled and the key rises and falls into view. Otherwise each missing item is respawned from
 * its prefab and tweened back to its resting spot, so all three have to be buried within the same
 * two-second window.
 */
using UnityEngine;

public class Door084Ground : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;
	public GameObject box;
	public GameObject bat;
	public GameObject hat;
	public GameObject itemWrapper;
	public GameObject key;
	public GameObject boxPrefab;
	public GameObject batPrefab;
	public GameObject hatPrefab;
	private bool isUsed;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void HideToGround () {
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed) {
			AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
			PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();

			// The "(Clone)" names are matched because items respawned by ItemBack come from
			// Instantiate, which adds that suffix.
			if (pickedItem != null && (pickedItem.gameObject.name.Equals("Box") || pickedItem.gameObject.name.Equals("Box(Clone)"))) {
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
			}
			else if (pickedItem != null && (pickedItem.gameObject.name.Equals("Bat") || pickedItem.gameObject.name.Equals("Bat(Clone)"))) {
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
			}
			else if (pickedItem != null && (pickedItem.gameObject.name.Equals("Hat") || pickedItem.gameObject.name.Equals("Hat(Clone)"))) {
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
			}
			// isUsed allows only one pending ItemBack, so taps within the two seconds do not queue
			// extra checks.
			if(!isUsed) {
				isUsed = true;
				Invoke("ItemBack", 2);
			}
		}
	}

	private void ItemBack () {
		isUsed = false;
		// A removed item's reference compares equal to null through Unity's object equality, which
		// is how missing items are detected.
		if(box == null && bat == null && hat == null) {
			collider.enabled = false;
			AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
			// The key tweens to local y 0 over 0.7 seconds and then settles at -1.7 over 0.5
			// seconds.
			LeanTween.moveLocalY(key, 0f, 0.7f).setOnComplete(()=>{
				LeanTween.moveLocalY(key, -1.7f, 0.5f).setOnComplete(()=>{
					AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
				});
				// This runs when the first tween ends, not the second, so the component is
				// disabled before the key lands.
				enabled = false;
			});
		}
		else {
			if(box == null) {
				Instantiate(boxPrefab);
				// The return value of Instantiate is not kept. The new item is found again by its
				// clone name, so there must be an active object named "Box(Clone)" when this line
				// runs.
				box = GameObject.Find("Box(Clone)");
				// Each respawned item makes two hops and then plays a landing sound. The box goes
				// first to (-0.9, 0) and then rests at (-1.85, -1.4), keeping z at 10.
				LeanTween.moveLocal(box, new Vector3(-0.9f, 0f, 10f), 0.7f).setOnComplete(() => {
					LeanTween.moveLocal(box, new Vector3(-1.85f, -1.4f, 10f), 0.5f).setOnComplete(()=>{
						AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);	
					});	
				});
			}
			if(bat == null) {
				Instantiate(batPrefab);
				bat = GameObject.Find("Bat(Clone)");
				LeanTween.moveLocal(bat, new Vector3(0.8f, 0.5f, 10f), 0.7f).setOnComplete(() => {
					LeanTween.moveLocal(bat, new Vector3(1.6f, -0.27f, 10f), 0.5f).setOnComplete(()=>{
						AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);	
					});	
				});
			}
			if(hat == null) {
				Instantiate(hatPrefab);
				hat = GameObject.Find("Hat(Clone)");
				LeanTween.moveLocal(hat, new Vector3(0.8f, -0.2f, 10f), 0.7f).setOnComplete(() => {
					LeanTween.moveLocal(hat, new Vector3(1.8f, -1.4f, 10f), 0.5f).setOnComplete(()=>{
						AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);	
					});	
				});
			}
		}
	}
}
