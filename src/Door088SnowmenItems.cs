/*
 * Dresses the snowman from inventory items. Each accepted item is taken from the active cell,
 * shows one decoration in objects and enables the collider of a further entry in items. The names
 * checked are Bucket, Carrot, EyeLeft, EyeRight, ButtonTop, ButtonBottom and Broom. After every
 * call, CheckObjects opens the door once all seven decorations are active. Both arrays are indexed
 * directly, so each needs at least seven entries.
 */
using UnityEngine;

public class Door088SnowmenItems : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;
    public GameObject[] items;
    public GameObject[] objects;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// The item is matched by its GameObject name. With any other name, or no active item, nothing
    /// changes, but CheckObjects still runs.
    /// </summary>
    public void AddedItems()
    {
        if(gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem itm = gameManager.GetInventoryController().GetActiveItem();
            if(itm != null && itm.gameObject.name.Equals("Bucket"))
            {
                // The bucket shows objects[0] and unlocks items[1]; each later branch follows the
                // same pattern, shifted up by one index.
                controller.tutorialAnimator.SetInteger("State", 6);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                objects[0].SetActive(true);
                items[1].collider.enabled = true;
            }
            else if(itm != null && itm.gameObject.name.Equals("Carrot"))
            {
                controller.tutorialAnimator.SetInteger("State", 7);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                objects[1].SetActive(true);
                items[2].collider.enabled = true;
            }
            else if (itm != null && itm.gameObject.name.Equals("EyeLeft"))
            {
                controller.tutorialAnimator.SetInteger("State", 7);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                objects[2].SetActive(true);
                items[3].collider.enabled = true;
            }
            else if (itm != null && itm.gameObject.name.Equals("EyeRight"))
            {
                controller.tutorialAnimator.SetInteger("State", 7);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                objects[3].SetActive(true);
                items[4].collider.enabled = true;
            }
            else if (itm != null && itm.gameObject.name.Equals("ButtonTop"))
            {
                controller.tutorialAnimator.SetInteger("State", 7);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                objects[4].SetActive(true);
                items[5].collider.enabled = true;
            }
            else if (itm != null && itm.gameObject.name.Equals("ButtonBottom"))
            {
                // The bottom button moves the tutorial to state 8 instead of the 7 used by the
                // carrot, eyes and top button.
                controller.tutorialAnimator.SetInteger("State", 8);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                objects[5].SetActive(true);
                items[6].collider.enabled = true;
            }
            else if (itm != null && itm.gameObject.name.Equals("Broom"))
            {
                // The broom unlocks no further item and resets the tutorial to state 0.
                controller.tutorialAnimator.SetInteger("State", 0);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                objects[6].SetActive(true);
            }
        }
        // Runs on every call, whatever the door state or the item.
        CheckObjects();
    }

    private void CheckObjects()
    {
        // All seven decorations must be active; activeSelf reads each object's own flag and
        // ignores its parents.
        if(objects[0].activeSelf && objects[1].activeSelf && objects[2].activeSelf && objects[3].activeSelf && objects[4].activeSelf && objects[5].activeSelf && objects[6].activeSelf)
        {
            controller.OpenDoor();
            // Raises the saved room ID to 89 only when it is lower, then marks room 89's state as
            // 1 and writes the prefs with Save.
            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 89)
            {
                PlayerPrefs.SetInt("LastOpenedRoomID", 89);
            }
            PlayerPrefs.SetInt("Room089State", 1);
            PlayerPrefs.Save();
        }
    }
}
