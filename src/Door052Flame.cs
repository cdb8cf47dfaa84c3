/*
 * Fades the flame to 0.8 alpha on start. MoveFlame swings it between -5 and 5 degrees, 2 seconds
 * each way, and restarts itself through Repeat.
 */
using UnityEngine;

public class Door052Flame : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        LeanTween.alpha(gameObject, 0.8f, 0.5f);
    }

    void MoveFlame()
    {
        LeanTween.rotateZ(gameObject, -5f, 2f).setOnComplete(() => {
            LeanTween.rotateZ(gameObject, 5f, 2f).setOnComplete(() => {
                Repeat();
            });
        });
    }

    private void Repeat()
    {
        MoveFlame();
    }

}
