/*
 * A flame put out with the item named Extinguisher while the door is closed: it fades over 0.5 s,
 * deactivates itself and asks the flame controller to re-check. The item is not consumed here.
 */
using UnityEngine;

public class Door059Flame : MonoBehaviour {

	private GameManager gameManager;

	public RoomController controller;

	public Door059FlameController flameController;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ExtinguisherFlame()
	{
		if(gameManager.GetDoorState() == (int) DoorState.IsClosed){
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			
			if(item != null && item.gameObject.name.Equals("Extinguisher")){
				AudioSource.PlayClipAtPoint(gameManager.fireIgnite, Vector3.zero);
				LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(()=>{
					gameObject.SetActive(false);
					// CheckFlame runs after SetActive(false), so this flame already counts as out.
					flameController.CheckFlame();
				});
			}
		} 
	}
}
