using UnityEngine;

/// <summary>
/// Door opened with the "Key" item; it records room 41 as reachable.
/// </summary>
public class Door040OpenThisDoor : MonoBehaviour {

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
                    // The key is taken out of the inventory before the door opens, so it cannot be
                    // used again.
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                    controller.tutorialAnimator.SetInteger("State", 0);
                    controller.OpenDoor();

                    // Сохраняем определённую информацию в памяти устройства
                    if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 41)
                    {
                        PlayerPrefs.SetInt("LastOpenedRoomID", 41);
                    }

                    PlayerPrefs.SetInt("Room041State", 1);
                    // Saves right away so progress is kept if the app closes.
                    PlayerPrefs.Save();
                }
            }
        }
    }
}
