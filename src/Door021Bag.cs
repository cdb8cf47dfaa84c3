/*
 * On click, shows the opened bag, reveals the screwdriver and moves it in two 0.4 second steps.
 * After the first step it sets tutorial state 2 and disables the bag's collider.
 */
using UnityEngine;

public class Door021Bag : MonoBehaviour
{
    public GameObject screwdriver;
    public tk2dSprite sprite;
    public RoomController controller;

    // Use this for initialization
    void Start()
    {
    }

    void Click()
    {
        controller.tutorialAnimator.SetInteger("State", 0);
        sprite.SetSprite("Bag_opened");
        screwdriver.SetActive(true);

        LeanTween.moveLocal(screwdriver, new Vector3(1.0319f, -1.447823f, -2), 0.4f).setOnComplete(() =>
                                                               {
            LeanTween.moveLocal(screwdriver, new Vector3(-0.002993584f, -2.284178f, -2), 0.4f);
            controller.tutorialAnimator.SetInteger("State", 2);
            base.collider.enabled = false;
        });
    }
}
