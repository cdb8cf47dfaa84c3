/*
 * Drops the object and reveals a broken vase when the device is shaken hard while room 47 is
 * active. Update checks the accelerometer every frame, and DropVace runs the fall animation once.
 */
using UnityEngine;

// Door - 47 - Shake phone

public class Door047ShakePhone : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;

    public GameObject brokenVase;
    private bool isUse;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void DropVace()
    {
        // Update can call this on many frames in a row during one shake, so isUse lets only the
        // first call start the tween and sounds.
        if (!isUse)
        {
            isUse = true;
            controller.tutorialAnimator.SetInteger("State", 0);
            LeanTween.rotateZ(gameObject, -85, 0.5f);
            LeanTween.moveLocalY(gameObject, -1.8f, 0.5f).setOnComplete(() => 
            {
                AudioSource.PlayClipAtPoint(gameManager.sndGlass, Vector3.zero);
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);

                brokenVase.SetActive(true);
                gameObject.SetActive(false);

                controller.tutorialAnimator.SetInteger("State", 2);
                this.enabled = false;
            });
        }
    }

	// Update is called once per frame
    void Update()
    {
        if (gameManager.GetActiveRoomId() == 47)
        {
            double sensitivity = 2.0;

            float x = Input.acceleration.x;
            float y = Input.acceleration.y;
            float z = Input.acceleration.z;

            // The reading is in units of gravity, so a phone at rest reads about 1.0. A reading of
            // (1.6, -1.2, 0) gives sqrt(2.56 + 1.44) = 2.0, which just reaches the threshold.
            float forceMagnitude = Mathf.Sqrt(x * x + y * y + z * z);
            if (forceMagnitude >= sensitivity)
            {
                DropVace();
            }
        }
    }  
}
