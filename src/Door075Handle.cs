/*
 * Clicking the handle sets the animator state to 1, turns off the handle's and the key's
 * colliders, and plays the touch and fear sounds.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class Door075Handle : MonoBehaviour
{
	private GameManager gameManager;
    public Animator animator;
	public GameObject key;
	public RoomController controller;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ClickHandle()
    {
        animator.SetInteger("State", 1);

        gameObject.collider.enabled = false;
		key.collider.enabled = false;

		AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
		AudioSource.PlayClipAtPoint(gameManager.sndFear, Vector3.zero);
    }
}
