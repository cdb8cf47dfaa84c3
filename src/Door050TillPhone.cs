/*
 * Shows the rag when the phone is held tilted in room 50. The tilt is the angle between the
 * accelerometer reading taken at Start and the current one. It has to stay above 25 degrees for
 * more than 1.5 seconds, and then ShowRag slides the rag into view once.
 */
using UnityEngine;

// Door - 50

public class Door050TillPhone : MonoBehaviour
{
	private GameManager gameManager;
    private Vector3 currentAcceleration = Vector3.zero;
    private float elapsedTime;
    private float elapsedResetTime;
    private float timeToShake = 1.5f;
    public RoomController controller;
    private bool isUsed = false;

    // Use this for initialization
    void Start()
    {
        // The baseline is captured only once, so the tilt is always measured against the pose the
        // phone had when the script started.
        currentAcceleration = Input.acceleration;
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (gameManager.GetActiveRoomId() == 50)
        {
            // For example, a baseline of (0, -1, 0) and a reading of (0.5, -0.87, 0) are about 30
            // degrees apart, which counts as tilted.
            float difference = Vector3.Angle(currentAcceleration, Input.acceleration);

            if (currentAcceleration.Equals(Input.acceleration))
            {
                difference = 0;
            }

            if (difference > 25f)
            {
                elapsedResetTime = 0;
                elapsedTime += Time.deltaTime;

                if (elapsedTime > timeToShake && isUsed == false)
                {
                    isUsed = true;
                    ShowRag();
                }
            }
            else
            {
                // Short dips below 25 degrees are tolerated. The tilt time is cleared only after
                // more than 0.5 seconds in a row below the threshold.
                elapsedResetTime += Time.deltaTime;

                if (elapsedResetTime > 0.5f)
                {
                    elapsedTime = 0;
                    elapsedResetTime = 0;
                }
            }
        }
    }

    public void ShowRag()
    {
        controller.tutorialAnimator.SetInteger("State", 0);

        AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);

        // The Vector2 target gives a z of 0. After this 0.8-second move, the rag is rotated
        // upright over 0.3 seconds.
        LeanTween.moveLocal(gameObject, new Vector2(-0.7f, 1.85f), 0.8f).setOnComplete(() => 
        {
            AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
            LeanTween.rotateZ(gameObject, 0, 0.3f);

            controller.tutorialAnimator.SetInteger("State", 2);
            this.enabled = false;
        });
    }
}
