/*
 * Slides this board aside and back: HideBoard moves it to local x 5 and ShowBoard to local x 0,
 * each over one second with a sound. The isHide flag keeps the two calls alternating. Each call
 * disables one collider at once and enables the other only when the slide ends, so during a slide
 * neither the button nor the back board can be tapped.
 */
using UnityEngine;

public class Door087Board : MonoBehaviour {

    bool isHide = false;
    public GameObject button;
    public GameObject backBoard;
    private GameManager gameManager;
    public RoomController controller;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void HideBoard()
    {
        if (!isHide)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
            // Turned off before the tween starts so the board cannot be tapped again while it
            // moves.
            backBoard.collider.enabled = false;
            isHide = true;
            LeanTween.moveLocalX(gameObject, 5, 1).setOnComplete(() =>
                {
                    button.collider.enabled = true;
                });
        }
    }

    public void ShowBoard()
    {
        if (isHide)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
            button.collider.enabled = false;
            isHide = false;
            LeanTween.moveLocalX(gameObject, 0, 1).setOnComplete(() =>
                {
                    backBoard.collider.enabled = true;
                });
        }
    }

    
}
