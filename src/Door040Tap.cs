/*
 * Runs the tap part of room 40's puzzle. OpenWater is the first step: it fades the tap in and
 * makes the rag clickable. LockTip then needs the Rag item from the inventory. It fills the water,
 * hides the tile, floats the duck and the plug to new spots, and makes the plug and the key
 * clickable.
 */
using UnityEngine;

public class Door040Tap : MonoBehaviour {

    public GameObject rag;
    public GameObject tap;
    public GameObject tile;
    public GameObject duck;
    public GameObject waterRoundDuck;
    public GameObject plug;
    public GameObject waterRoundPlug;
    public GameObject key;
    public GameObject water;
    private GameManager gameManager;
    public RoomController controller;

    // Use this for initialization
    void Start()
    {
        // Обращение к менеджеру игры 
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenWater()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndSnake, Vector3.zero);

        // The tap's own collider is turned off straight away so OpenWater cannot run twice.
        LeanTween.alpha(gameObject, 1, 0.5f);
        gameObject.collider.enabled = false;

        rag.collider.enabled = true;

        controller.tutorialAnimator.SetInteger("State", 2);
    }

    public void LockTip()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                // Если выбранный игроком предмет из кармана нужный, то отображаем на этом месте
                // сам предмет, сообщаем, что нужный предмет был найден, и удаляем сам
                // объект, тем самым освобождая ячейку в инвентаре

                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Rag"))
                {
                    controller.tutorialAnimator.SetInteger("State", 0);

                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                    // The tap is locked and tutorial state 4 is shown only after the one-second
                    // water fade.
                    LeanTween.alpha(water, 1, 1f).setOnComplete(() =>
                    {
                        tap.collider.enabled = false;
                        controller.tutorialAnimator.SetInteger("State", 4);
                    });

                    AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);

                    tile.SetActive(false);

                    // Separate X and Y tweens with the same 1.5-second length move the duck to
                    // local (-0.9, -1.2) and the plug to (0.3, -1.6).
                    LeanTween.moveLocalY(duck, -1.2f, 1.5f);
                    waterRoundDuck.SetActive(true);
                    LeanTween.moveLocalX(duck, -0.9f, 1.5f);
                    LeanTween.moveLocalY(plug, -1.6f, 1.5f);
                    LeanTween.moveLocalX(plug, 0.3f, 1.5f);

                    // The plug and key colliders are enabled at once, before the float tweens end.
                    plug.collider.enabled = true;
                    waterRoundPlug.SetActive(true);

                    key.collider.enabled = true;
                }
            }
        }
    }
}
