/*
 * Second stage of the cannon puzzle, enabled by Door067Cannon. With the door closed, using the
 * Ball loads the cannon, consumes the ball and makes the matchbox clickable. The MatchBox only
 * works after that; it is consumed and the cannon fires half a second later.
 */
using UnityEngine;

public class Door067CannonFire : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    private bool isUsed;
    public GameObject ball;
    public GameObject feather;
    public GameObject key;
    public GameObject matchbox;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
    public void ClickOnCannon()
    {
        if (gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            PickedItem activePickedItem = gameManager.GetInventoryController().GetActiveItem();
            if (activePickedItem != null && activePickedItem.gameObject.name.Equals("Ball"))
            {
                controller.tutorialAnimator.SetInteger("State", 4);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                matchbox.collider.enabled = true;
                // isUsed is what lets the MatchBox branch below accept the matchbox, so the ball
                // must come first.
                isUsed = true;
            }
            else if (activePickedItem != null && activePickedItem.gameObject.name.Equals("MatchBox") && isUsed)
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndMatches, Vector3.zero);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                // Shot runs 0.5 s later through Invoke, so the name string must match the method.
                Invoke("Shot", 0.5f);
            }
        }
    }

    void Shot()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndGun, Vector3.zero);
        // Each tween starts the next on completion: ball 1 s, feather drop 1.5 s, key drop 1 s, so
        // tutorial state 6 is set about 3.5 s after the gun sound.
        LeanTween.moveLocal(ball, new Vector2(-5, 2), 1).setOnComplete(() =>
       {
           AudioSource.PlayClipAtPoint(gameManager.sndCrow, Vector3.zero);
           LeanTween.moveLocalY(feather, -1.85f, 1.5f).setOnComplete(() =>
          {
              AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
              LeanTween.moveLocalY(key, -1.97f, 1).setOnComplete(() =>
              {
                  AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                  controller.tutorialAnimator.SetInteger("State", 6);
              });
          });
       });
    }
}
