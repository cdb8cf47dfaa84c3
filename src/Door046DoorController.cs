/*
 * Handles the room-46 door, which is assembled from four fragment items. Each fragment used while
 * the door is closed activates its slot in doorFragments and arms the next part of the room.
 * Fragment1 arms Door046ShakePhone, Fragment2 enables the fan's collider, and Fragment3 arms
 * Door046KeyForBox. Fragment4 only fills its slot. After every click, if all four slots are
 * active, the wrapper is hidden, the door opens and progress for room 47 is saved.
 */
using UnityEngine;

public class Door046DoorController : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject[] doorFragments;
    public Door046ShakePhone shake;
    public GameObject fan;
    public GameObject fragmentsWrapper;
    public Door046KeyForBox key;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void AddedFragment()
    {

        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem currentItem = gameManager.GetInventoryController().GetActiveItem();

            // The item's name decides which slot is filled, so the fragments can be placed in any
            // order in which they are obtained.
            if (currentItem != null && currentItem.gameObject.name.Equals("Fragment1"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);
                doorFragments[0].SetActive(true);
                shake.isActive = true;
                // Setting isActive makes Door046ShakePhone respond to a strong shake.
                controller.tutorialAnimator.SetInteger("State", 4);

            }
            else if (currentItem != null && currentItem.gameObject.name.Equals("Fragment2"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);
                doorFragments[1].SetActive(true);
                fan.collider.enabled = true;
                controller.tutorialAnimator.SetInteger("State", 6);
            }
            else if (currentItem != null && currentItem.gameObject.name.Equals("Fragment3"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);
                doorFragments[2].SetActive(true);
                // Setting isActive makes Door046KeyForBox start watching the device tilt.
                key.isActive = true;
                controller.tutorialAnimator.SetInteger("State", 8);
            }
            else if (currentItem != null && currentItem.gameObject.name.Equals("Fragment4"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);
                doorFragments[3].SetActive(true);
            }
        }

        // This check runs on every call, whatever the item or door state. doorFragments must have
        // at least four entries.
        if (doorFragments[0].activeSelf && doorFragments[1].activeSelf && doorFragments[2].activeSelf && doorFragments[3].activeSelf)
        {
            fragmentsWrapper.SetActive(false);
            
            controller.tutorialAnimator.SetInteger("State", 0);
            
            controller.OpenDoor();
            // The stored room id is only raised, never lowered.
            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 47)
                PlayerPrefs.SetInt("LastOpenedRoomID", 47);

            PlayerPrefs.SetInt("Room047State", 1);
            PlayerPrefs.Save();
        }
    }
}
