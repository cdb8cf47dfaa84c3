using UnityEngine;

/// <summary>
/// Broken wire socket: the "WirePart" item repairs it and enables the lever.
/// </summary>
public class Door039Wire : MonoBehaviour {

    private GameManager gameManager;
    public GameObject lever;
    public RoomController controller;

    // Use this for initialization
    void Start () {
        // Обращение к менеджеру игры 
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}	

    public void MakeWire()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                // Если выбранный игроком предмет из кармана нужный, то отображаем на этом месте
                // сам предмет, сообщаем, что нужный предмет был найден, и удаляем сам
                // объект, тем самым освобождая ячейку в инвентаре

                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("WirePart"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);

                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                    controller.tutorialAnimator.SetInteger("State", 7);

                    // The sprite swap and the fixed local offset (1.05, -0.03) must match the
                    // repaired wire art.
                    gameObject.GetComponent<tk2dSprite>().SetSprite("Wire");
                    gameObject.transform.localPosition = new Vector2(1.05f, -0.03f);

                    // The lever becomes clickable only after the wire is repaired.
                    lever.collider.enabled = true;

                    gameObject.collider.enabled = false;

                    this.enabled = false;
                }
            }
        }
    }
}
