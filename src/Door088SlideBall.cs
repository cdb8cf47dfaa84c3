/*
 * Drops a ball to a fixed local y once the player releases it, using a tween whose duration grows
 * with how far the ball was dragged from where it started. The collider is off during the drop so
 * the ball cannot be grabbed mid-fall.
 */
using UnityEngine;

public class Door088SlideBall : MonoBehaviour {
    private Vector2 startPosition;
    private GameManager gameManager;
    public float dropPositoin;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        startPosition = gameObject.transform.position;
	}

    public void OnDown()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
    }

    public void OnRelease()
    {
        collider.enabled = false;
        // Duration is the distance from the start divided by 3: a ball dragged 1.5 units away
        // falls in 0.5 seconds.
        LeanTween.moveLocalY(gameObject, dropPositoin, Vector2.Distance(startPosition, gameObject.transform.position) / 3.0f).setOnComplete(() =>
            {
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                collider.enabled = true;
            });
    }
}
