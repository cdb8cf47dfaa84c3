/*
 * Turns the gun prop into a collectable item once a Patron item is used on it. ClickGun acts only
 * while the room's door is closed and the selected inventory item is named Patron; that item is
 * then consumed and the sprite swapped.
 */
using System;
using UnityEngine;

public class Door047Gun : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	// On clicked object
    public void ClickGun() {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Patron"))
                {
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
                    gameObject.GetComponent<tk2dSprite>().SetSprite("Gun");
                    // PickedItem is switched on only at this point, so the gun can be collected
                    // only after it has been loaded.
                    gameObject.GetComponent<PickedItem>().enabled = true;
                    this.enabled = false;
                }
            }
        }
    }
}
