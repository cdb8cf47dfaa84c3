/*
 * Runs the scare sequence. Glimmer flickers the dark overlay through eleven chained alpha tweens
 * that end almost black at 0.9. Four seconds later TimerLight screams, shows the full ghost,
 * clears the dark and vibrates the device. TimerGhost then darkens the overlay again and hides the
 * ghost. Two seconds after that, TimeGhostFull starts Door075Ghost.MoveGhost and lifts the
 * darkness.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class Door075Light : MonoBehaviour
{
    public GameObject ghostFull;
    public GameObject ghost;
    public GameObject dark;
    public Animator animator;
	private GameManager gameManager;
	
	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
    public void Glimmer()
    {
        animator.SetInteger("State", 0);

        // Each step starts only when the previous one completes, so the whole flicker lasts about
        // 3.2 s (0.4+0.3+0.4+0.3+0.3+0.4+0.2+0.3+0.3+0.2+0.1).
        LeanTween.alpha(dark, 0.2f, 0.4f).setOnComplete(() =>
        {
            LeanTween.alpha(dark, 0f, 0.3f).setOnComplete(()=>
            {
                LeanTween.alpha(dark, 0.3f, 0.4f).setOnComplete(() =>
                {
                    LeanTween.alpha(dark, 0f, 0.3f).setOnComplete(() =>
                    {
                        LeanTween.alpha(dark, 0.5f, 0.3f).setOnComplete(() =>
                        {
                            LeanTween.alpha(dark, 0f, 0.4f).setOnComplete(() =>
                            {
                                LeanTween.alpha(dark, 0.6f, 0.2f).setOnComplete(() =>
                                {
									LeanTween.alpha(dark, 0f, 0.3f).setOnComplete(() =>
									{
										LeanTween.alpha(dark, 0.3f, 0.3f).setOnComplete(() =>
										{
											LeanTween.alpha(dark, 0f, 0.2f).setOnComplete(() =>
											{
												LeanTween.alpha(dark, 0.9f, 0.1f).setOnComplete(() =>
												{
													// Invoke finds the method by its name string, so
													// this text must match TimerLight exactly.
													Invoke("TimerLight", 4f);			
												});
											});	
										});	
									});	
                                });	
                            });	
                        });	
                    });	
                });	
            });
        });
    }

    void TimerLight()
    {
		AudioSource.PlayClipAtPoint(gameManager.sndScream, Vector3.zero);
        ghostFull.SetActive(true);
        LeanTween.alpha(dark, 0f, 0.1f).setOnComplete(()=>
        {
            Handheld.Vibrate();
            Invoke("TimerGhost", 2f);
        });
    }

    void TimerGhost()
    {
        LeanTween.alpha(dark, 0.9f, 0.1f).setOnComplete(() =>
        {
            ghostFull.SetActive(false);
			Invoke("TimeGhostFull", 2f);
        });
    }

    void TimeGhostFull()
    {
        ghost.GetComponent<Door075Ghost>().MoveGhost();

		LeanTween.alpha(dark, 0f, 0.5f).setOnComplete(() =>
		{
			// Disabled only after the darkness has faded.
			enabled = false;
		});

    }
}
