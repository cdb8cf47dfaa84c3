/*
 * A keypad button for the room-44 code. Pressing it swaps its tk2d sprite to nameSprite, plays a
 * click and passes its value string to Door044Controller. Releasing it restores the sprite id
 * recorded in Start.
 */
using UnityEngine;

public class Door044Button : MonoBehaviour
{
    int switchCase;
    GameManager gameManager;

    public string nameSprite;
    int firstSprite;

    public string value;

    public Door044Controller doorController;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        // Records the starting sprite id so ReleaseButton can switch back to it.
        firstSprite = gameObject.GetComponent<tk2dSprite>().spriteId;
    }

    public void DownButton()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
        gameObject.GetComponent<tk2dSprite>().SetSprite(nameSprite);
        doorController.PutValue(value);
    }

    public void ReleaseButton()
    { 
        gameObject.GetComponent<tk2dSprite>().SetSprite(firstSprite);
    }
}
