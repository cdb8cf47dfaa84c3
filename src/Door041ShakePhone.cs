/*
 * Watches the accelerometer while room 41 is the active room. A shake strong enough drops the cart
 * into its lying sprite and position, makes the plank clickable, shows the plank head, and sets
 * tutorial state 2.
 */
using UnityEngine;

public class Door041ShakePhone : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;
    public GameObject plankHead;
    public GameObject plank;

    // Use this for initialization
    void Start () {
        // Обращение к менеджеру игры 
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}	

    private void DropCart()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);

        gameObject.GetComponent<tk2dSprite>().SetSprite("LyingCart");
        gameObject.transform.localPosition = new Vector2(0.7f, -2.3f);
        plank.collider.enabled = true;
        plankHead.SetActive(true);

        controller.tutorialAnimator.SetInteger("State", 2);
    }

    void Update()
    {
        // Update runs every frame, but shakes count only while this room is the one in view.
        if (gameManager.GetActiveRoomId() == 41)
        {
            double accelerometerValue = 2.0;

            Vector3 a = Input.acceleration;
            float x = a.x; float y = a.y; float z = a.z;

            // Длннный вектор является квадратным корнем из суммы квадратов x, y, z
            float len = Mathf.Sqrt(x * x + y * y + z * z);

            // Input.acceleration is in units of g, so a still device reads about 1; the 2.0
            // threshold needs a shake around twice gravity.
            if (len >= accelerometerValue)
            {
                DropCart();
                // Disabling right after the drop stops Update, so the cart drops only once.
                this.enabled = false;
            }
        }
    }
}
