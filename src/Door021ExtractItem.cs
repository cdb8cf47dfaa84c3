/*
 * Shared by Door021Luke and Door021VoltageShield: each increments counter and then calls
 * ExtractItem. The active item is consumed only on the call where the count equals exactly 2.
 */
using UnityEngine;

public class Door021ExtractItem : MonoBehaviour
{
    public int counter;

    GameManager gameManager;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ExtractItem()
    {
        if (counter == 2)
        {
            gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
        }
    }
}
