/*
 * Once room 71 is active and the ropes are cut, holding the device tilted with acceleration x at
 * least 0.5 for over 1.5 s rotates this object to z 0 and then disables the script.
 */
using UnityEngine;

public class Door071Tilt : MonoBehaviour
{
    private Vector3 currentAcceleration = Vector3.zero;
    private float timeToShake = 1.5f;

    private GameManager gameManager;
    private float elapsedTime = 0.0f,
                    elapsedResetTime = 0.0f;

    public RoomController roomController;
    private bool isUsed;
    public Door071Knife ropes;

    void Start()
    {
        currentAcceleration = Input.acceleration;
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void Update()
    {
        if (gameManager.GetActiveRoomId() == 71 && ropes.isUsed)
        {
            if (Input.acceleration.x >= 0.5f)
            {
                elapsedResetTime = 0.0f;
                elapsedTime += Time.deltaTime;

                if (elapsedTime > timeToShake && !isUsed)
                {
                    isUsed = true;
                    AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
                    LeanTween.rotateZ(gameObject, 0f, 0.5f).setOnComplete(() =>
                    {
                        this.enabled = false;
                    });
                }
            }
            else
            {
                // Short dips do not reset progress; only more than 0.5 s below the threshold
                // clears elapsedTime. For example, 1.0 s tilted, 0.3 s level, then 0.6 s tilted
                // reaches 1.6 s and triggers.
                elapsedResetTime += Time.deltaTime;
                if (elapsedResetTime > 0.5f)
                {
                    elapsedTime = 0.0f;
                    elapsedResetTime = 0.0f;
                }

            }
        }
    }
}
