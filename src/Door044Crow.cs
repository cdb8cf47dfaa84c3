/*
 * Plays the crow sound when clicked, at most once per second. isPlaying blocks further clicks
 * until PauseSound clears it.
 */
using UnityEngine;

public class Door044Crow : MonoBehaviour {

    private GameManager gameManager;

    private bool isPlaying;
    
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void Click()
    {
        if (!isPlaying)
        {
            isPlaying = true;
            AudioSource.PlayClipAtPoint(gameManager.sndCrow, Vector3.zero);
            // Invoke looks up the method by name, so renaming PauseSound without changing this
            // string would leave isPlaying stuck at true.
            Invoke("PauseSound", 1);
        }
       
    }

    private void PauseSound()
    {
        isPlaying = false;
    }
}
