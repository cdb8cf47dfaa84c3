/*
 * Spins the circle by touch. After a press, every moving touch adds 5 degrees per frame. A full
 * turn to 360 shows the dot and the light circle. One second later, the dot, bottom circle, this
 * circle and the light circle fade out, the circle is hidden and the lamp item's collider is
 * enabled.
 */
using UnityEngine;

public class Door054RotateCircle : MonoBehaviour 
{
	public GameObject lightCircle;
	public GameObject dot;
	public GameObject circle;
	public GameObject lampItem;
	public GameObject bottomCircle;
	public float rotation;
	public bool isBegan;
	private GameManager gameManager;
	public RoomController controller;
	
	// Use this for initialization
	void Start () 
	{	
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		// Starts from the current z angle. For example, a circle already at 90 degrees needs 54
		// more moving-touch steps (270 / 5), not 72.
		rotation = gameObject.transform.localEulerAngles.z;
	}
	
	public void OnDownButton()
	{
		isBegan = true;
		AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
			
	}
	
	void Update () 
	{
		if (isBegan)
		{
			
			foreach (Touch touch in Input.touches)
			{
				// The step is a fixed 5 degrees per moving touch per frame, independent of frame
				// time or drag distance.
				if (touch.phase == TouchPhase.Moved)
					rotation += 5;
				else if (touch.phase == TouchPhase.Ended)
					isBegan = false;
			}
			gameObject.transform.localEulerAngles = new Vector3(0, 0, rotation);
			
			// Checked after the angle is applied. Rotation then resets to 0 and the collider is
			// disabled so no new spin can start.
			if (rotation >= 360)
			{
				isBegan = false;
				rotation = 0;
				gameObject.collider.enabled = false;
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
				controller.tutorialAnimator.SetInteger("State",0);
				dot.SetActive(true);
				lightCircle.SetActive(true);
				Invoke("HideCircle", 1);
				enabled = false;
				
			}
		}
	}
	
	void HideCircle()
	{
		LeanTween.alpha(dot, 0 , 1);
		LeanTween.alpha(bottomCircle, 0 , 1);
		LeanTween.alpha(gameObject, 0 , 1).setOnComplete(()=>{
																					circle.SetActive(false);
																					lampItem.collider.enabled = true;
																					controller.tutorialAnimator.SetInteger("State",2);
																					});
		LeanTween.alpha(lightCircle, 0 , 1);
	}
}
