using UnityEngine;

/// <summary>
/// Room 22's door side: the chest calls it to take the shovel out of the inventory once the chest is open.
/// </summary>
public class Door022Door : MonoBehaviour
{
	GameManager gameManager;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ExtractShowel()
	{
		gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
	}
}
