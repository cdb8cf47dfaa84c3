using UnityEngine;

public class Door031Showel : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;

    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    //The function call when you shake the phone
    private void Rotate() {
    	//Play the owl sound
    	AudioSource.PlayClipAtPoint(gameManager.sndOwl, Vector3.zero);
    	//Lift the showel up and play the click sound
    	LeanTween.moveLocalY(gameObject, -1f, 0.5f).setOnComplete(()=>{
    		AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
    		controller.tutorialAnimator.SetInteger("State", 3);
    		gameObject.GetComponent<PickedItem>().enabled = true;
    	});
    	//Rotate the showel
    	LeanTween.rotateZ(gameObject, 18f, 0.5f);
    }

    /// <summary>
    /// Update runs only after Door031Rock enables this component.
    /// </summary>
    void Update() {
    	//The dangerus value for this accelerometer
    	double dangerousShake = 2;
    	//Get the current value of this accelerometer
    	Vector3 acceleration = Input.acceleration;
		var axisX = acceleration.x;
		var axisY = acceleration.y;
		var axisZ = acceleration.z;
		// Input.acceleration is measured in g, so a device at rest reads about 1. The threshold of
		// 2 needs a jolt of about twice gravity.
		float magnitude = Mathf.Sqrt (axisX * axisX + axisY * axisY + axisZ * axisZ);
		//Check if the current value > dangerus value
		if (magnitude >= dangerousShake) {
			//Call the rotate function
			Rotate();
			// The component is disabled so one shake triggers Rotate only once.
			this.enabled = false;
		}
	}
}
