/*
 * Lights a candle with the MatchBox while the door is closed. The matches are consumed, the flame
 * appears, and PickedItem is switched on so the candle can then be collected.
 */
using UnityEngine;

public class Door052Candle : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject flame;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void MakeFire()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("MatchBox"))
                {
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                    AudioSource.PlayClipAtPoint(gameManager.sndMatches, Vector3.zero);

                    flame.SetActive(true);
                    gameObject.GetComponent<PickedItem>().enabled = true;
                    // The script is disabled after PickedItem takes over, so the lit candle is not
                    // handled here again.
                    this.enabled = false;
                }
            }
        }
    }
}
