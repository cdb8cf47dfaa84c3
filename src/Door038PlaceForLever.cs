using UnityEngine;

/// <summary>
/// Slot where the lever item is placed; after one success it turns itself off.
/// </summary>
public class Door038PlaceForLever : MonoBehaviour {

    private GameManager gameManager;
    public GameObject lever;

    // Use this for initialization
    void Start () {
        // Обращение к менеджеру игры 
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}	

    public void MakeLever()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                // Если выбранный игроком предмет из кармана нужный, то отображаем на этом месте
                // сам предмет, сообщаем, что нужный предмет был найден, и удаляем сам
                // объект, тем самым освобождая ячейку в инвентаре

                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("LeverItem"))
                {
                    // The item is matched by GameObject name, so renaming the inventory prefab
                    // breaks this check.
                    AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);

                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    lever.SetActive(true);

                    // Disabling the collider and the component keeps a second tap from running
                    // this again.
                    gameObject.collider.enabled = false;

                    this.enabled = false;
                }
            }
        }
    }
}
