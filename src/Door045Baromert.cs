/*
 * Turns the needle to 10 degrees below position over 0.8 s, then settles it at position over 0.4
 * s.
 */
using UnityEngine;

public class Door045Baromert : MonoBehaviour
{
    public float position;

    public void SetOnBaromert()
    {
        LeanTween.rotateZ(gameObject, position - 10, 0.8f).setOnComplete(() =>
        {
            LeanTween.rotateZ(gameObject, position, 0.4f);

        });
    }
}
