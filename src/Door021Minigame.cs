/*
 * A three-switch puzzle. Each switch click calls PutValue, which refreshes the tutorial hint and
 * checks whether every switch reports isRight. When all do, the switch colliders are disabled, a
 * sound plays, and Done and TutorialState are invoked after 1.5 and 2.5 seconds.
 */
using UnityEngine;

public class Door021Minigame : MonoBehaviour
{
    public Door021Switch[] switches;
    public GameObject door;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject luke;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void Done()
    {
        // Slides the panel away, then nudges the door, enables the luke collider and marks
        // Door021Door as opened so the Fomka can be used.
        LeanTween.moveLocalX(gameObject, -6, 1f).setOnComplete(() =>
                                                               {
            LeanTween.moveLocalX(door, -0.3f, 0.1f);
            luke.collider.enabled = true;
            door.GetComponent<Door021Door>().opened = true;
        });
    }

    public void PutValue()
    {
        Tutorial();

        // This local shares its name with the Done method; Invoke below looks the method up by
        // string, so the local does not affect it.
        bool Done = true;
        foreach (Door021Switch currentSwitch in switches)
        {
            if (!currentSwitch.isRight)
            {
                Done = false;
            }
        }
        if (Done)
        {
            foreach (Door021Switch currentSwitch in switches)
            {
                currentSwitch.collider.enabled = false;
            }
            AudioSource.PlayClipAtPoint(gameManager.sndMagic, new Vector3(0, 0, 0));
            base.Invoke("Done", 1.5f);
            base.Invoke("TutorialState", 2.5f);
        }
    }

    private void TutorialState()
    {
        controller.tutorialAnimator.SetInteger("State", 5);
    }

    public void Tutorial()
    {
        // The hint follows the first wrong switch in order: 6 if switch 0 is wrong, 7 if switch 1
        // is the first wrong one, 8 if only switch 2 is wrong, and 0 when all three are right.
        if (switches[0].GetComponent<Door021Switch>().isRight)
        {
            controller.tutorialAnimator.SetInteger("State", 7);
            if (switches[1].GetComponent<Door021Switch>().isRight)
            {
                controller.tutorialAnimator.SetInteger("State", 8);
                if (switches[2].GetComponent<Door021Switch>().isRight)
                {
                    controller.tutorialAnimator.SetInteger("State", 0);
                }
                else
                {
                    controller.tutorialAnimator.SetInteger("State", 8);
                }
            }
            else
            {
                controller.tutorialAnimator.SetInteger("State", 7);
            }
        }
        else
        {
            controller.tutorialAnimator.SetInteger("State", 6);
        }
    }
}
