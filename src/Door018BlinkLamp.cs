/*
 * Fades alpha to 0.9 over half a second, then back to 1 over a second, and repeats without end by
 * calling itself on completion.
 */
using UnityEngine;

public class Door018BlinkLamp : MonoBehaviour
{
    public void BlinkLamp()
    {
        LeanTween.alpha(gameObject, 0.9f, 0.5f).setOnComplete(() =>
        LeanTween.alpha(gameObject, 1f, 1f).setOnComplete(() =>
                                                {
            BlinkLamp();
        }));
    }
}
