/*
 * While room 46 is active, measures the length of Input.acceleration every frame. When it reaches
 * 2 g or more, DropFragment is called. DropFragment does something only after
 * Door046DoorController has set isActive: it drops fragmentOnLighter to local y -2.7 over 0.5 s,
 * then makes it clickable, sets State 5 and disables this component.
 */
using UnityEngine;

public class Door046ShakePhone : MonoBehaviour
{
    GameManager gameManager;

    public RoomController controller;

    public GameObject fragmentOnLighter;

    public bool isActive;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    private void DropFragment()
    {   
        if (isActive){
            // isActive is cleared at once, so a shake lasting several frames starts only one
            // tween.
            isActive = false;
            controller.tutorialAnimator.SetInteger("State", 0);

            LeanTween.moveLocalY(fragmentOnLighter, -2.7f, 0.5f).setOnComplete(() =>
            {
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);
                fragmentOnLighter.collider.enabled = true;
                controller.tutorialAnimator.SetInteger("State", 5);
                // Disabling the component stops Update, which ends the shake checks.
                this.enabled = false;
            });
        }

    }

    void Update()
    {

        if (gameManager.GetActiveRoomId() == 46)
        {
            // A device at rest reads about 1 g, so this needs a clear jolt rather than a tilt.
            double shakeThreshold = 2;
            Vector3 acceleration = Input.acceleration;
            float xAcceleration = acceleration.x;
            float yAcceleration = acceleration.y;
            float zAcceleration = acceleration.z;
            //Формула нахождения гипотенузы прямоугольного треугольника для трёх мерного пространства
            float accelerationMagnitude = Mathf.Sqrt(xAcceleration * xAcceleration + yAcceleration * yAcceleration + zAcceleration * zAcceleration);

            //Событие срабатывающее при тряске телефона
            if (accelerationMagnitude >= shakeThreshold)
            {
                DropFragment();
            }
        }
    }
}
