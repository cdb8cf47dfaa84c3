/*
 * Closes the window once: the first call plays a blow sound and fades the window backing to full
 * alpha over 0.3 seconds. Only when that fade ends does the matchbox become clickable and the
 * tutorial move to state 2.
 */
using UnityEngine;

public class Door086Window : MonoBehaviour {

    public GameObject windowBack;
    public GameObject matchBox;
    public bool isClosed;
    private GameManager gameManager;
    public RoomController controller;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ClosedWindow()
    {
        // isClosed makes every later call do nothing, so the sound and fade run once.
        if(!isClosed)
        {
            isClosed = true;
            AudioSource.PlayClipAtPoint(gameManager.sndBlow, Vector3.zero);
            LeanTween.alpha(windowBack, 1, 0.3f).setOnComplete(() =>
                {
                    matchBox.collider.enabled = true;
                    controller.tutorialAnimator.SetInteger("State", 2);
                });
        }
    }
}
