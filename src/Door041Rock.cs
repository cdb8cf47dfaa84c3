/*
 * Breaks two rocks with the Pick item, one per click, and then reveals a key. hitNumber counts the
 * clicks, starting at 1. The first hit fades rock1 out and keeps the pick in the inventory. The
 * second hit uses up the pick and fades rock2 out. When that fade ends, the key becomes clickable
 * and this object stops taking clicks.
 */
using UnityEngine;

public class Door041Rock : MonoBehaviour {

    private GameManager gameManager;
    public GameObject rock1;
    public GameObject rock2;
    public GameObject key;

    private int hitNumber = 1;

    // Use this for initialization
    void Start()
    {
        // Обращение к менеджеру игры 
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ClickOnRocks()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                // Если выбранный игроком предмет из кармана нужный, то отображаем на этом месте
                // сам предмет, сообщаем, что нужный предмет был найден, и удаляем сам
                // объект, тем самым освобождая ячейку в инвентаре

                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Pick"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);

                    switch (hitNumber)
                    {
                        // The pick is not taken from the inventory on the first hit, so it can be
                        // used again for the second.
                        case 1:
                            LeanTween.alpha(rock1, 0, 0.5f).setOnComplete(() =>
                                {
                                    rock1.SetActive(false);
                                });
                            hitNumber++;
                            break;
                        case 2:
                            // The pick leaves the inventory as soon as the second hit lands, but
                            // the key is enabled only after the half-second fade.
                            gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                            LeanTween.alpha(rock2, 0, 0.5f).setOnComplete(() =>
                                {
                                    rock2.SetActive(false);
                                    key.collider.enabled = true;
                                    gameObject.collider.enabled = false;

                                    this.enabled = false;
                                });
                            break;
                    }
                }
            }
        }
    }
}
