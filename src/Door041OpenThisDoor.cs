using UnityEngine;

/// <summary>
/// Door opened with the "Key" item; it records room 42 as reachable.
/// </summary>
public class Door041OpenThisDoor : MonoBehaviour {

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
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                // Если выбранный игроком предмет из кармана ключ, то открываем дверь
                // и запоминаем. что нужный предмет был найден

                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Key"))
                {
                    // The key is used up before the door opens.
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                    controller.tutorialAnimator.SetInteger("State", 0);
                    controller.OpenDoor();

                    // Сохраняем определённую информацию в памяти устройства
                    if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 42)
                    {
                        PlayerPrefs.SetInt("LastOpenedRoomID", 42);
                    }

                    PlayerPrefs.SetInt("Room042State", 1);
                    // Saves immediately to persist the unlock.
                    PlayerPrefs.Save();
                }
            }
        }
    }
}
