/*
 * Watches the accelerometer while room 42 is the active room. A shake of at least 2 g's magnitude
 * drops the icicle half a second down to local y -1.9. It then plays three sounds together, hides
 * the falling piece, shows icicleBottom, and sets tutorial state 2.
 */
using UnityEngine;

public class Door042ShakePhone : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;
    public GameObject icicleBottom;

    // Use this for initialization
    void Start () {
        // Обращение к менеджеру игры 
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}	

    private void DropIcicle()
    {
        controller.tutorialAnimator.SetInteger("State", 0);

        LeanTween.moveLocalY(gameObject, -1.9f, 0.5f).setOnComplete(() =>
            {
                AudioSource.PlayClipAtPoint(gameManager.sndGlass, Vector3.zero);
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);
                
                // Deactivating the falling object also stops this component, since it sits on the
                // same object.
                gameObject.SetActive(false);
                icicleBottom.SetActive(true);

                controller.tutorialAnimator.SetInteger("State", 2);
            });
    }

    void Update()
    {
        if (gameManager.GetActiveRoomId() == 42)
        {
            double accelerometerValue = 2.0;

            Vector3 a = Input.acceleration;
            float x = a.x; float y = a.y; float z = a.z;

            // Длннный вектор является квадратным корнем из суммы квадратов x, y, z
            float len = Mathf.Sqrt(x * x + y * y + z * z);

            // A resting device reads about 1 g, so only a real shake reaches 2.0.
            if (len >= accelerometerValue)
            {
                DropIcicle();
                // The component is disabled at once, before the half-second tween finishes.
                // Otherwise every later frame of the same shake would start DropIcicle again.
                this.enabled = false;
            }
        }
    }
}
