/*
 * Drops an object when the device is shaken while room 90 is the active room. Each frame the
 * accelerometer magnitude is measured; 2.0 or more starts a one-time drop to local y -1.68 while
 * the z rotation returns to 0 over half a second. When the drop ends, a tick plays, the tutorial
 * moves to state 2, the collider is enabled and the component disables itself.
 */
using UnityEngine;

public class Door090ShakePhone : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;
    bool isUse = false;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    void DropBucket()
    {
        // isUse blocks repeated drops in the frames before the tween finishes and the component is
        // disabled.
        if (!isUse)
        {
            controller.tutorialAnimator.SetInteger("State", 0);
            isUse = true;
            LeanTween.moveLocalY(gameObject, -1.68f, 0.5f).setOnComplete(() =>
            {
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                controller.tutorialAnimator.SetInteger("State", 2);
                collider.enabled = true;
                enabled = false;
            });
            LeanTween.rotateZ(gameObject, 0, 0.5f);
        }
    }

	// Update is called once per frame
	void Update () {
        if (gameManager.GetActiveRoomId() == 90)
        {
            double moveLimit = 2.0;
            
            Vector3 dir = Input.acceleration;
            float x = dir.x;
            float y = dir.y;
            float z = dir.z;
            
            // Input.acceleration is in units of g, so a device at rest reads about 1; only a shake
            // reaching 2 triggers the drop.
            float total_force = Mathf.Sqrt(x * x + y * y + z * z);
            
            if (total_force >= moveLimit)
            {
                DropBucket();
            }
        }
	}
}
