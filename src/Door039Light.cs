using UnityEngine;

/// <summary>
/// Socket for the bulb: placing the "LightBulb" item shows the bulb and makes the wire usable.
/// </summary>
public class Door039Light : MonoBehaviour {

    private GameManager gameManager;
    public GameObject wireItem;
    public RoomController controller;

    // Use this for initialization
    void Start () {
        // Обращение к менеджеру игры 
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}	

    public void EnableLightBulb()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                // Если выбранный игроком предмет из кармана нужный, то отображаем на этом месте
                // сам предмет, сообщаем, что нужный предмет был найден, и удаляем сам
                // объект, тем самым освобождая ячейку в инвентаре

                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("LightBulb"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);

                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                    controller.tutorialAnimator.SetInteger("State", 5);

                    // The bulb sprite is shown here instead of being enabled; its own collider is
                    // then disabled so it fires once.
                    gameObject.renderer.enabled = true;
                    gameObject.collider.enabled = false;
                    wireItem.collider.enabled = true;
                }
            }
        }
    }
}
