/*
 * Using the Bandage on the glass turns that bandage object into a knife in place: it is
 * deselected, given the knife sprite, tilted 35 degrees and given stateOnSelect 1.
 */
using UnityEngine;

public class Door069Knife : MonoBehaviour
{
    public GameObject bandage;
    public RoomController controller;
    private GameManager gameManager;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ClickGlass()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem activePickedItem = gameManager.GetInventoryController().GetActiveItem();
            if (activePickedItem != null && activePickedItem.gameObject.name.Equals("Bandage"))
            {
                bandage.GetComponent<PickedItem>().Deselect();
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
                bandage.GetComponent<tk2dSprite>().SetSprite("Knife");
                bandage.transform.eulerAngles = new Vector3(0, 0, 35);
                bandage.GetComponent<PickedItem>().stateOnSelect = 1;
                controller.tutorialAnimator.SetInteger("State", 3);
                // The rename matters because Door069KeyboardButton.Clicked recognises the item
                // only by the name Knife.
                bandage.name = "Knife";
            }
        }
    }
}
