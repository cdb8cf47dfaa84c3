/*
 * Melts an icicle while the player holds it down. Time held adds up in timer, and at set points
 * the sprite changes. After more than three seconds the key is shown and made clickable, and the
 * icicle stops reacting.
 */
using UnityEngine;

public class Door042TapIcicle : MonoBehaviour {

    public float timer;
    public bool isClicked;
    public GameObject key;
    private GameManager gameManager;

    public RoomController controller;

    // Use this for initialization
    void Start()
    {
        // Обращение к менеджеру игры 
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void IcicleOnDown()
    {
        isClicked = true;
    }

    public void IcicleOnUp()
    {
        // timer is not reset here, so the hold time adds up over separate presses; for example, 2
        // seconds plus 1.2 seconds passes the 3-second mark.
        isClicked = false;
    }

    void Update()
    {
        if (isClicked)
        {
            timer += 1 * Time.deltaTime;

            if (timer > 1.5f && timer < 3)
            {
                // The sound plays only while the sprite id is not 6, which keeps it from firing on
                // every frame of the 1.5 to 3 second stage.
                if (gameObject.GetComponent<tk2dSprite>().spriteId != 6)
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
                }

                gameObject.GetComponent<tk2dSprite>().SetSprite("MeltingIcicle1");
            }
            else if (timer > 3)
            {
                gameObject.GetComponent<tk2dSprite>().SetSprite("MeltingIcicle2");

                key.GetComponent<tk2dSprite>().SetSprite("Key");

                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);

                key.collider.enabled = true;
                isClicked = false;
                collider.enabled = false;
                this.enabled = false;
            }
        }
    }
}
