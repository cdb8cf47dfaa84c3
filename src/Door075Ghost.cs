/*
 * Animates a ghost sprite together with a foot sprite that copies its colour and scale every
 * frame. Start records rest positions and begins GhostFly, an endless up-and-down bob. MoveGhost,
 * called by Door075Light, activates the ghost and fades it through poses at scales 0.9 and 0.7,
 * two seconds apart, using Invoke. HideGhost then deactivates it, restores scale 1 and its
 * position, and enables the handle and key colliders.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class Door075Ghost : MonoBehaviour
{
    public tk2dSprite foot;
    Color ghostColor;
    private float posY;
    private float height;
    public GameObject ghostWrapper;
	private float footX;
	public GameObject handle;
	public GameObject key;
	public RoomController controller;
	private GameManager gameManager;
	
	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

        posY = ghostWrapper.transform.localPosition.y;
		// The foot keeps this x while its height changes between poses.
		footX = foot.transform.localPosition.x;

        GhostFly();
    }

    public void MoveGhost()
    {
        gameObject.SetActive(true);

        LeanTween.alpha(gameObject, 1f, 0.5f).setOnComplete(() =>
        {
            Invoke("Timer", 2f);
        });
		
		AudioSource.PlayClipAtPoint(gameManager.sndLaughter, Vector3.zero);
    }

    void Timer()
    {
        LeanTween.alpha(gameObject, 0f, 0.5f).setOnComplete(() =>
        {
            gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            gameObject.transform.localPosition = new Vector3(-0.14f, -0.4f, -1f);
            foot.transform.localPosition = new Vector2(footX, -1.7f);

            LeanTween.alpha(gameObject, 1f, 0.5f);

			AudioSource.PlayClipAtPoint(gameManager.sndLaughter, Vector3.zero);

            Invoke("Timer2", 2f);
        });
    }

    void Timer2()
    {
        LeanTween.alpha(gameObject, 0f, 0.5f).setOnComplete(() =>
        {
            foot.transform.localPosition = new Vector3(footX, -1.3f, 1f);

            gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            gameObject.transform.localPosition = new Vector3(-0.14f, 0.2f, -1f);

            LeanTween.alpha(gameObject, 1f, 0.5f);

			AudioSource.PlayClipAtPoint(gameManager.sndLaughter, Vector3.zero);

            Invoke("HideGhost", 2f);
        });
    }

    void HideGhost()
    {
        LeanTween.alpha(gameObject, 0f, 0.5f).setOnComplete(() =>
        {
            gameObject.SetActive(false);
            handle.collider.enabled = true;
			key.collider.enabled = true;
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        gameObject.transform.localPosition = new Vector3(-0.14f, -0.76f, -1f);
        });
    }

    /// <summary>
    /// The bob height is 0.1 at scale 0.9 or more and 0.05 below that, read again at the start of
    /// each 2-second bob, so the smaller pose bobs less.
    /// </summary>
    void GhostFly()
    {
        if (gameObject.transform.localScale.x >= 0.9f)
        {
            height = 0.1f;
        }
        else
        {
            height = 0.05f;
        }

        LeanTween.moveLocalY(ghostWrapper, posY + height, 1f).setOnComplete(() =>
        {
            LeanTween.moveLocalY(ghostWrapper, posY, 1f).setOnComplete(() =>
            {
                Restart();
            });
        });
    }

    void Restart()
    {
        GhostFly();
    }

    void Update()
    {
        // Copying the colour every frame carries the ghost's alpha fades over to the foot.
        ghostColor = gameObject.GetComponent<tk2dSprite>().color;
        foot.color = ghostColor;
		foot.gameObject.transform.localScale = gameObject.transform.localScale;
    }
}
