/*
 * Releases an item when the device is tilted. While room 93 is active, Update counts the time the
 * accelerometer's x stays at or below -0.5. Past 1.5 seconds it fires once: it slides this object
 * to local x 0 and then enables its PickedItem so it can be picked up. The component disables
 * itself as soon as the slide starts.
 */
using UnityEngine;

public class Door093TillPhone : MonoBehaviour {

	private GameManager gameManager;
	private float elapsedTime = 0.0f;
	private float elapsedResetTime = 0.0f;
	private Vector3 currentAcceleration = Vector3.zero;
	/// <summary>
	/// Seconds of tilt needed before the item drops.
	/// </summary>
	private float timeToShake = 1.5f;
	public RoomController roomController;
	private bool isUsed ;

	void Start()
	{
		currentAcceleration = Input.acceleration;
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void Update() 
	{
		if (gameManager.GetActiveRoomId() == 93)
		{
			if(Input.acceleration.x <= -0.5f) 
			{
				elapsedResetTime = 0.0f;
				elapsedTime += Time.deltaTime;
				if(elapsedTime > timeToShake && !isUsed) 
				{
					isUsed = true;
					roomController.tutorialAnimator.SetInteger("State", 0);
					AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
					LeanTween.moveLocalX(gameObject, 0.0f, 1.0f).setOnComplete(() =>
					{
						roomController.tutorialAnimator.SetInteger("State", 2);
						gameObject.GetComponent<PickedItem>().enabled = true;
					});
					this.enabled = false;
				}
			} 
			else
			{
				// Short breaks keep the count: tilt 1.0 s, level 0.3 s, tilt 0.6 s fires at 1.6 s.
				// Only more than 0.5 s out of tilt resets both timers.
				elapsedResetTime += Time.deltaTime;
				if (elapsedResetTime > 0.5f)
				{
					elapsedTime = 0.0f;
					elapsedResetTime = 0.0f;
				}
			}
		}
	}
}
