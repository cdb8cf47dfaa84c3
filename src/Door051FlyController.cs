/*
 * Moves a fly along a looping path. It flies to secondPosition, snaps to secondRotation, and flies
 * on to endPosition. After a 1-second wait it jumps back to its starting position and rotation and
 * starts again.
 */
using UnityEngine;

// First script to control animation of fly

public class Door051FlyController : MonoBehaviour
{
    private Vector3 startPosition;
    private Vector3 startRotation;
    public Vector3 secondPosition;
    public Vector3 secondRotation;
    public Vector3 endPosition;
    /// <summary>
    /// speed1 and speed2 are passed as tween durations, so larger values make the fly slower.
    /// </summary>
    public float speed1;
    public float speed2;

	void Start () {
        startPosition = gameObject.transform.localPosition;
        startRotation = gameObject.transform.localEulerAngles;
        MoveFly();
	}
	
    private void MoveFly()
    {
        LeanTween.moveLocal(gameObject, secondPosition, speed1).setOnComplete(() => {
            transform.localEulerAngles = secondRotation;
            LeanTween.moveLocal(gameObject, endPosition, speed2).setOnComplete(() => {
                // Invoke uses the method's name, so renaming Timer stops the loop.
                Invoke("Timer", 1.0f);
            });
        });
    }

    private void Repeat()
    {
        MoveFly();
    }

    private void Timer()
    {
        transform.localPosition = startPosition;
        transform.localEulerAngles = startRotation;

        Repeat();
    }
}
