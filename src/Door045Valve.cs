/*
 * Holding the valve turns it 4 degrees per frame. After 1.5 s of continuous holding it stops the
 * two particle loops, plays the release sound, swings every barometer, sets State 14, arms the
 * keyboard button and disables itself. Releasing early resets the timer but not the angle.
 */
using UnityEngine;

public class Door045Valve : MonoBehaviour
{
    private bool isClicked;

    private int intRotation;

    private float timer;

    public ParticleSystem[] particles;

    public GameObject partWrapper;
    public Door045Baromert[] barometrs;
    GameManager gameManager;
    public Door045KeyboardButton valve;

    public RoomController controller;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ValveDown()
    {
        isClicked = true;
        AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
    }

    public void ValveUp()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
        isClicked = false;
        timer = 0;
    }

    void Update()
    {
        if (isClicked)
        {
            // The rotation is per frame, so its speed depends on the frame rate. At 60 fps, 1.5 s
            // is about 90 frames, or roughly 360 degrees.
            intRotation += 4;

            timer += 1 * Time.deltaTime;
            gameObject.transform.eulerAngles = new Vector3(0, 0, intRotation);
            if (timer >= 1.5)
            {
                // particles needs at least two entries.
                particles[0].loop = false;
                particles[1].loop = false;
                // ValveUp clears isClicked and the timer and plays the beep.
                ValveUp();
                foreach (var item in barometrs)
                {
                    item.SetOnBaromert();
                }
                
                controller.tutorialAnimator.SetInteger("State", 14);
                valve.barInOn = true;
                gameObject.collider.enabled = false;
                this.enabled = false;
            }
        }
    }
}
