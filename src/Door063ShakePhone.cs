/*
 * Reads the accelerometer every frame while room 63 is the active room. A shake whose magnitude
 * reaches 2 drops this balalaika once: it hides the roof part, then moves the balalaika down and
 * rotates it. When the move finishes, it plays a tick, makes the balalaika a pickable item and
 * sets tutorial state 2.
 */
using UnityEngine;

public class Door063ShakePhone : MonoBehaviour {
	
	GameManager gameManager;

	public RoomController controller;

	bool isUse=false;
	
	public GameObject roofPart;
	
	
	void Start () {
		gameManager =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void DropBalalaika()
	{
		// Update keeps calling this while the shake lasts, and this component stays enabled until
		// the tween finishes. isUse makes sure the drop starts only once.
		if(!isUse)
		{
			
			controller.tutorialAnimator.SetInteger("State",0);
			
			isUse=true;
			
			roofPart.SetActive(false);
			
			LeanTween.moveLocalY(gameObject,-2.3f,0.5f).setOnComplete(()=>{
				AudioSource.PlayClipAtPoint(gameManager.sndTick,Vector3.zero);
				
				gameObject.GetComponent<PickedItem>().enabled=true;
				
				controller.tutorialAnimator.SetInteger("State",2);
				
				this.enabled = false;
			});
			
			LeanTween.rotateZ(gameObject,-65,0.5f);
			
		}
	}

	void Update () {
		if(gameManager.GetActiveRoomId()==63)
		{
			const double SHAKE_TRESHOLD = 2.0;
			
			//сила встряхивания
			float x = Input.acceleration.x;
			float y = Input.acceleration.y;
			float z = Input.acceleration.z;
			// Input.acceleration is measured in g, so a device at rest reads about 1. For example,
			// (1.2, 1.2, 1.2) gives sqrt(4.32), about 2.08, which triggers the drop.
			float accelerationSquareRoot = Mathf.Sqrt(x * x + y * y + z * z);
			
			if(accelerationSquareRoot >= SHAKE_TRESHOLD)
			{
				DropBalalaika();
			}
		}
	}
}
