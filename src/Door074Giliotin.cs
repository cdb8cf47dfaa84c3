/*
 * A hold-your-nerve guillotine game. Pressing sets off a chain of tweens that makes the blade
 * tremble; each tremble cycle increments timeToDo, and after a random number of cycles the blade
 * drops. If the press is still held when the blade lands, the round is lost: blood shows and
 * HideBloob resets the game. If the press was released during the fall, the hook and key wrapper
 * rotate to free the key. isUsed tracks the held press, isActive blocks new presses during a
 * round, and isUsedBlade stops a second drop from starting.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class Door074Giliotin : MonoBehaviour
{
    public GameObject blade;
    public GameObject blood;
    public GameObject text;
    public GameObject keyWrapper;
    public GameObject hook;
    public GameObject key;
    public bool isUsed;
    public bool isActive;
    public bool isUsedBlade;
    Vector3 posBlade;
    private float time;
    public int timeToDo;
    private GameManager gameManager;
    public RoomController controller;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

	    // Rest x of the blade; trembling moves it 0.005 either side of this.
	    posBlade = blade.transform.localPosition;
		
		// Duration of each half of a tremble. It starts at 0.15 s, drops to 0.1 s from the fifth
		// cycle on, and is reset here and on release.
		time = 0.15f;
	}

    public void OnDown()
    {
        if (!isActive)
        {
            isUsed = true;
            text.GetComponent<tk2dSprite>().SetSprite("LetsPlay");
            // Stops any tween still running on the blade before a new tremble chain begins.
            LeanTween.cancel(blade);
            TrembleBlade();

            AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
        }
    }

    public void OnRelease()
    {
        isUsed = false;
        
        timeToDo = 0;

        // A release while the blade is still at its raised height of 2.8 means it has not started
        // falling, so the text shows TooFast.
        if (blade.transform.localPosition.y >= 2.8f)
        {
            text.GetComponent<tk2dSprite>().SetSprite("TooFast");
            AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
        }
			
		time = 0.15f;
    }

    /// <summary>
    /// One cycle moves the blade left, then right, then calls Repeat, which comes back here. The
    /// chain ends once isUsed is false.
    /// </summary>
    void TrembleBlade()
    {
        if (isUsed)
        {
            LeanTween.moveLocalX(blade, posBlade.x - 0.005f, time).setOnComplete(() =>
            {
                LeanTween.moveLocalX(blade, posBlade.x + 0.005f, time).setOnComplete(() =>
                {
                    Repeat();
                });
            });
        }
    }

    /// <summary>
    /// A new bound from 5 to 19 is drawn each cycle, since the int Range excludes 20. The drop
    /// chance therefore grows with the count: it is zero at cycle 5 and certain at cycle 20.
    /// Repeated BladeDown calls are stopped by its isUsedBlade guard.
    /// </summary>
    void Repeat()
    {
        timeToDo++;

        TrembleBlade();

        if (timeToDo > UnityEngine.Random.Range(5, 20))
        {
            BladeDown();
            controller.tutorialAnimator.SetInteger("State", 0);
        }
		
		if (timeToDo >= 5)
		{
			time = 0.1f;
		}
    }

    void BladeDown()
    {
		if (isUsed && !isUsedBlade)
		{
			isUsedBlade = true;
			isActive = true;

			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);

			// The blade falls to y 0.2 in 0.23 s, and the value of isUsed at landing decides the
			// outcome.
			LeanTween.moveLocalY(blade, 0.2f, 0.23f).setOnComplete(() => 
			{
				if (isUsed)
				{
					isUsed = false;
					text.GetComponent<tk2dSprite>().SetSprite("YouLose");
					blood.SetActive(true);

					HideBloob();

					AudioSource.PlayClipAtPoint(gameManager.sndBlow, Vector3.zero);
				}
				else
				{
					isUsed = false;
                    collider.enabled = false;

					LeanTween.alpha(text, 0f, 1f);

					AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);

					LeanTween.rotateZ(hook, 0f, 0.5f).setOnComplete(() =>
					{
						LeanTween.rotateZ(keyWrapper, 0f, 0.5f).setOnComplete(() =>
						{
                            key.collider.enabled = true;
                            controller.tutorialAnimator.SetInteger("State", 2);
                            enabled = false;
						});
					});
				}
			});
		}
    }

    /// <summary>
    /// Fades the blood, clears isUsedBlade and lifts the blade back to 2.8 over 1 s. It then
    /// restores the text, the count, isActive, the blood's full alpha and tutorial state 1, so a
    /// new round can start.
    /// </summary>
    void HideBloob()
    {
        LeanTween.alpha(blood, 0f, 1f).setOnComplete(()=>
        {
			isUsedBlade = false;

            LeanTween.moveLocalY(blade, 2.8f, 1f).setOnComplete(() =>
            {
                text.GetComponent<tk2dSprite>().SetSprite("LetsPlay");
                timeToDo = 0;
                isActive = false;
                blood.SetActive(false);
                blood.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
                controller.tutorialAnimator.SetInteger("State", 1);
            });
        });
    }
}
