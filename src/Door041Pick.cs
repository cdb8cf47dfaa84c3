using UnityEngine;

/// <summary>
/// Broken pick: adding the "PickHead" item swaps in the whole pick.
/// </summary>
public class Door041Pick : MonoBehaviour {

    private GameManager gameManager;
    public GameObject pick;
    public RoomController controller;

    // Use this for initialization
    void Start () {
        // Обращение к менеджеру игры 
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}	

    public void ClickOnPick()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                // Если выбранный игроком предмет из кармана нужный, то отображаем на этом месте
                // сам предмет, сообщаем, что нужный предмет был найден, и удаляем сам
                // объект, тем самым освобождая ячейку в инвентаре

                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("PickHead"))
                {
                    // The head is taken from the inventory before the swap.
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
                    controller.tutorialAnimator.SetInteger("State", 5);

                    pick.SetActive(true);
                    // Deactivating this object removes the broken pick and its click handler
                    // together.
                    gameObject.SetActive(false);
                }
            }
        }
    }
}
