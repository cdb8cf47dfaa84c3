using UnityEngine;

/// <summary>
/// Clicked while holding "Showel". It reveals the box, its part and the key by fading them in.
/// </summary>
public class Door031Box : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;
	public GameObject key;
	public GameObject boxPart;

    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    //The function call if you click to this box
    public void ClickBox() {
    	//Check the current door state
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed) {
        	//Get the active item
            PickedItem tmpItem = gameManager.GetInventoryController().GetActiveItem();
            //Chec if the item == showel
            if (tmpItem != null && tmpItem.gameObject.name.Equals("Showel")) {
            	//Extract from inventory
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
	            // Renderers and objects are turned on before the alpha tweens so the fade-in is
	            // visible.
	            gameObject.renderer.enabled = true;
	            boxPart.SetActive(true);
	            key.SetActive(true);
	            LeanTween.alpha(gameObject, 1f, 0.5f);
	            LeanTween.alpha(boxPart, 1f, 0.4f);
	            // The key fade and the box fade both take 0.5 seconds. Only the key's completion
	            // disables this component.
	            LeanTween.alpha(key, 1f, 0.5f).setOnComplete(()=>{
	            	this.enabled = false;
	            });
            }
        }
    }
}
