/*
 * Checks each frame whether a ball has come within 0.3 units of this snowman part. When it has,
 * the ball's tween is stopped, the ball is hidden, this part is shown and the tutorial advances.
 * The part named "HeadBall" also unlocks the bucket. A part reacts only once the middle ball is
 * shown, or when no middle ball is assigned.
 */
using UnityEngine;

public class Door088SnowHumman : MonoBehaviour {

    public GameObject ball;
    public GameObject middleBall;
    public GameObject bucket;
    private GameManager gameManager;
    public RoomController controller;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
	
	// Update is called once per frame
	void Update () {
        // A null middleBall lets this part react at once; the other parts wait until the middle
        // ball's renderer is on.
        if (middleBall == null || middleBall.renderer.enabled)
        {
            if (Vector3.Distance(gameObject.transform.position, ball.transform.position) < 0.3f)
            {
                LeanTween.cancel(ball);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                ball.SetActive(false);
                gameObject.renderer.enabled = true;
                controller.tutorialAnimator.SetInteger("State", 2);
                if(gameObject.name.Equals("HeadBall"))
                {
                    bucket.collider.enabled = true;
                    controller.tutorialAnimator.SetInteger("State", 3);
                }
                // Turning off both the collider and the component stops further checks, so the
                // snap happens once.
                collider.enabled = false;
                enabled = false;
            }
        }
	}
}
