/*
 * Drops the stone once the device has been tilted left long enough while room 99 is shown, sliding
 * it out and enabling its collider so it can be picked up.
 */
using UnityEngine;

public class Door099SStone : MonoBehaviour
{
	private GameManager gameManager;
	private Vector3 currentAcceleration = Vector3.zero;
	
	private float elapsedTime = 0f;
	private float elapsedResetTime = 0f;
	private float timeToShake = 1.5f;
	
	public RoomController roomController;
	
	private bool isUsed = false;
		
	/*Receives reference to game manager*/
	void Start()
	{
		currentAcceleration = Input.acceleration;
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void Update(){
		if(gameManager.GetActiveRoomId() == 99) {
            if(Input.acceleration.x <= -0.5f) {
                elapsedResetTime = 0.0f;
                elapsedTime += Time.deltaTime;
                // isUsed blocks repeat triggers during the 0.5 s slide, because the script is
                // disabled only when the tween completes.
                if(elapsedTime > timeToShake && !isUsed) {
					isUsed = true;
					roomController.tutorialAnimator.SetInteger ("State", 0);
					AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
					LeanTween.moveLocalX(gameObject, 0.7f, 0.5f).setOnComplete(() => {
						collider.enabled = true;
						roomController.tutorialAnimator.SetInteger ("State", 2);
						this.enabled = false;
					});
                }
            } else {
                // The tilt must add up to 1.5 s, and a level spell of up to 0.5 s keeps the count.
                // For example, 1.0 s tilted, 0.3 s level and 0.6 s tilted triggers, while a 0.6 s
                // break restarts it.
                elapsedResetTime += Time.deltaTime;
                if(elapsedResetTime > 0.5f) {
                    elapsedTime = 0.0f;
                    elapsedResetTime = 0.0f;
                }
            }
        }
	}
}
