/*
 * Throttles the crow sound: PerrotSound plays it only while isPlaying is false, and PauseSound,
 * invoked 1 s later, clears the flag, so repeated calls within that second are ignored.
 */
using UnityEngine;

public class Door067PerrotSound : MonoBehaviour
{
    private GameManager gameManager;
    private bool isPlaying;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
    public void PerrotSound()
    {
        if (!isPlaying)
        {
            isPlaying = true;
            AudioSource.PlayClipAtPoint(gameManager.sndCrow, Vector3.zero);
            Invoke("PauseSound", 1);
        }
    }

    void PauseSound()
    {
        isPlaying = false;
    }
}
