/*
 * Opens room 39's door on click, with no item needed, as long as the door is still closed. It then
 * records progress in PlayerPrefs so room 40 becomes available.
 */
using UnityEngine;

public class Door039OpenThisDoor : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;

    // Use this for initialization
    void Start () {
        // Обращение к менеджеру игры 
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}	

    public void OpenThisDoor()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            gameObject.collider.enabled = false;

            controller.tutorialAnimator.SetInteger("State", 0);
            controller.OpenDoor();

            // Сохраняем определённую информацию в памяти устройства
            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 40)
            {
                PlayerPrefs.SetInt("LastOpenedRoomID", 40);
            }

            PlayerPrefs.SetInt("Room040State", 1);
            PlayerPrefs.Save();
        }
    }
}
