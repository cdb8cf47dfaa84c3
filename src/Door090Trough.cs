/*
 * Fills the trough when the player uses an item named "Bucket" while the door is closed. The
 * bucket leaves the inventory, this trough fades in over 0.3 seconds and then the icon fades out
 * over 0.5 seconds. Only after both fades does the pig's sprite change to "PigOnFits", the key
 * appear and the tutorial move to state 9.
 */
using UnityEngine;

public class Door090Trough : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;
    public GameObject icon;
    public GameObject pig;
    public GameObject key;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void AddedWater()
    {
        // A wrong or missing item leaves everything unchanged.
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem itm = gameManager.GetInventoryController().GetActiveItem();
            if(itm != null && itm.gameObject.name.Equals("Bucket"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                LeanTween.alpha(gameObject, 1, 0.3f).setOnComplete(() =>
                    {
                        LeanTween.alpha(icon, 0, 0.5f).setOnComplete(() =>
                            {
                                controller.tutorialAnimator.SetInteger("State", 9);
                                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
                                pig.GetComponent<tk2dSprite>().SetSprite("PigOnFits");
                                key.SetActive(true);
                            });
                    });
                // The component is disabled right away, before the chained fades finish.
                enabled = false;
            }
        }
    }
}
