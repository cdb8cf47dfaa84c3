/*
 * Mirror of Door071Tilt for the other side. With room 71 active and the ropes cut, acceleration x
 * at or below -0.5 held for over 1.5 s rotates this object to z 0, reveals the key and advances
 * the tutorial.
 */
using UnityEngine;

public class Door071TiltRight : MonoBehaviour
{
    private Vector3 currentAcceleration = Vector3.zero;
    private float timeToShake = 1.5f;

    private GameManager gameManager;
    private float elapsedTime = 0.0f,
                    elapsedResetTime = 0.0f;

    public RoomController roomController;
    private bool isUsed;
    public GameObject key;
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
            if (Input.acceleration.x <= -0.5f)
            {
                elapsedResetTime = 0.0f;
                elapsedTime += Time.deltaTime;

                if (elapsedTime > timeToShake && !isUsed)
                {
                    isUsed = true;
                    roomController.tutorialAnimator.SetInteger("State", 0);
                    AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
                    LeanTween.rotateZ(gameObject, 0f, 0.5f).setOnComplete(() =>
                    {
                        roomController.tutorialAnimator.SetInteger("State", 6);
                        this.enabled = false;
                    });
                    // The key is shown as soon as the tilt triggers, while tutorial state 6 and
                    // disabling the script wait for the 0.5 s rotation.
                    key.SetActive(true);
                }
            }
            else
            {
                // Leaving the tilt for more than 0.5 s clears both timers; shorter dips keep the
                // accumulated time.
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
