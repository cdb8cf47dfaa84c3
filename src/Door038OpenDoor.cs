using UnityEngine;

/// <summary>
/// Door handler for this room: using the item named "Key" opens the door and records the next room
/// as reachable.
/// </summary>
public class Door038OpenDoor : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;

    // Use this for initialization
    void Start () {
        // Обращение к менеджеру игры 
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}

    public void OpenThisDoor()
    {        
        // Only acts while the door state is 0; any other state ignores taps, so the key is not
        // consumed twice.
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                // Если выбранный игроком предмет из кармана ключ, то открываем дверь
                // и запоминаем. что нужный предмет был найден

                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Key"))
                {
                    controller.tutorialAnimator.SetInteger("State", 0);

                    // The key is removed from its inventory cell before the door opens, so it
                    // cannot be reused in a later room.
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    controller.OpenDoor();

                    // Сохраняем определённую информацию в памяти устройства
                    if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 39)
                    {
                        PlayerPrefs.SetInt("LastOpenedRoomID", 39);
                    }

                    PlayerPrefs.SetInt("Room039State", 1);
                    // Flushes to disk right away so progress survives the app being killed.
                    PlayerPrefs.Save();
                }
            }
        }
    }
}
