/*
 * Reacts to the count in switches, which is set outside Checks and reset only at 4. Counts 1 to 3
 * show the matching check mark. At 3 the ball and pins fade out over 0.5 seconds, and the door
 * opens after the ball's fade. At 4 the marks clear, the count returns to 0 and the pins rise.
 */
using UnityEngine;


public class Door080Controller : MonoBehaviour {
	
	public GameObject[] pins;
	public GameObject[] checks;
	public int switches = 0;
	
	public GameObject ball;
	
	public RoomController controller;
	GameManager gameManager;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void Checks (){
		
		switch (switches){
		case 1:
			checks[0].SetActive(true);
			break;
			
		case 2:
			checks[1].SetActive(true);
			break;
		
		case 3:
			checks[2].SetActive(true);
			
			controller.tutorialAnimator.SetInteger("State", 0);
			
			ball.collider.enabled = false;
			LeanTween.alpha(ball, 0, 0.5f).setOnComplete(()=>{
				ball.SetActive(false);
				OpenThisDoor();
			});
			
			foreach (GameObject pin in pins)
			{
				pin.collider.enabled = false;
				LeanTween.alpha(pin, 0, 0.5f).setOnComplete(()=>{
					pin.SetActive(false);
				});
			}
			break;
			
		case 4:
			switches = 0;
			foreach (GameObject check in checks)
			{
				check.SetActive(false);
			}
			
			UpAllPins();
			
			break;
		}
	}
	
	public void UpAllPins(){
		foreach (GameObject pin in pins)
		{
			// Lifts each pin back to local Y -0.2 over 0.5 seconds.
			LeanTween.moveLocalY(pin, -0.2f, 0.5f);
		}
	}
	
	void OpenThisDoor(){
		
		// Room 81 is saved as reached only if the door is still closed when the ball's fade ends.
		if (gameManager.GetDoorState() == (int) DoorState.IsClosed){
			
			controller.OpenDoor();
			
			if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 81){
		 		PlayerPrefs.SetInt("LastOpenedRoomID", 81);
		    }
		    
		    PlayerPrefs.SetInt("Room081State", 1);
		    PlayerPrefs.Save();
			this.enabled = false;
		}
	}
}
