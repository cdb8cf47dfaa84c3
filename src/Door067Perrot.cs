/*
 * Makes the parrot fly off once: it switches to the flying sprite, snaps parrot and key to start
 * positions and tweens the parrot away over 1 s.
 */
using UnityEngine;

public class Door067Perrot : MonoBehaviour
{
    public GameObject key;
    public GameObject perrot;
    public GameObject cannon;
    private bool isActive;
    private GameManager gameManager;
    public RoomController controller;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void PerrotFly()
    {
        if (!isActive)
        {
            isActive = true;
            controller.tutorialAnimator.SetInteger("State", 2);
            AudioSource.PlayClipAtPoint(gameManager.sndCrow, Vector3.zero);
            perrot.GetComponent<tk2dSprite>().SetSprite("PerrotFly");
            perrot.transform.localPosition = new Vector2(-1.2f, 0.68f);
            key.transform.localPosition = new Vector2(0.48f, -0.8f);
            // The cannon collider is enabled only when the flight tween completes, after the
            // parrot is hidden, so the cannon is not clickable before then.
            LeanTween.moveLocal(perrot, new Vector2(1f, 4.3f), 1).setOnComplete(() =>
           {
               perrot.SetActive(false);
               cannon.collider.enabled = true;
           });
            this.enabled = true;
        }
    }
}
