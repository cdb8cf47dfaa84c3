/*
 * Runs a shell game. Three pins cover slots at local X -0.6, 0 and 0.6, and the ball follows
 * pins[1]. Move lowers the pins and hides the ball. Ball brings the pins into a standard layout,
 * LeanMove shuffles them in 0.3-second swaps, and SetDefault shows the ball again and sets the
 * tutorial state from the slot where it ended.
 */
using UnityEngine;
using System;


public class Door080Ball : MonoBehaviour {
	
	public GameObject ball;
	public GameObject[] pins;
	GameManager gameManager;
	
	public bool isEnd = false;
	public bool isUsed = false;
	public int posBall = 0;
	
	public RoomController controller;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		// Random.Range with int arguments excludes the maximum, so posBall is 1 to 5.
		posBall = UnityEngine.Random.Range(1, 6);
	}
	
	public void Move (){
		
		ball.collider.enabled = false;
		controller.tutorialAnimator.SetInteger("State", 0);
		
		AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
		
		// The colliders stay off for the whole shuffle. SetDefault turns the pin colliders back
		// on, but not the ball's collider.
		foreach (GameObject pin in pins)
		{
			pin.collider.enabled = false;
		}
		
		foreach (GameObject pin in pins)
		{
			
			// When a pin finishes lowering, the ball is hidden, a new final slot is drawn and the
			// shuffle starts.
			LeanTween.moveLocalY(pin, -1.1f, 0.5f).setOnComplete(()=>{
				ball.SetActive(false);
				posBall = UnityEngine.Random.Range(1, 6);
				Ball();
			});
		}
	}
	
	public void SetDefault(){
		ball.SetActive(true);
		foreach (GameObject pin in pins)
		{
			pin.collider.enabled = true;
		}
		// Slots are matched with a tolerance of 0.1. X from -0.7 to -0.5 is left (state 1), -0.1
		// to 0.1 is centre (state 2), and 0.5 to 0.7 is right (state 3).
		if ((ball.transform.localPosition.x >= -0.7f) && (ball.transform.localPosition.x <= -0.5f)){
			controller.tutorialAnimator.SetInteger("State", 1);	
		}
		else if ((ball.transform.localPosition.x >= -0.1f) && (ball.transform.localPosition.x <= 0.1f)){
			controller.tutorialAnimator.SetInteger("State", 2);	
		}
		else if ((ball.transform.localPosition.x >= 0.5f) && (ball.transform.localPosition.x <= 0.7f)){
			controller.tutorialAnimator.SetInteger("State", 3);	
		}
	}
	
	void Update(){
		// The ball copies pins[1]'s X every frame, so moving that pin carries the ball. Y is fixed
		// at -0.87.
		ball.transform.localPosition = new Vector3(pins[1].transform.localPosition.x, -0.87f, ball.transform.localPosition.z);
	}
	
	
	/// <summary>
	/// Brings the pins into the standard layout (pins[0] left, pins[1] centre, pins[2] right)
	/// before LeanMove. For example, if the ball is left and pins[0] is centre, those two pins swap
	/// in one 0.3-second step.
	/// </summary>
	public void Ball(){
		if ((ball.transform.localPosition.x >= -0.7f) && (ball.transform.localPosition.x <= -0.5f)){
			
			if ((pins[0].transform.localPosition.x >= -0.1f) && (pins[0].transform.localPosition.x <= 0.1f)){
				LeanTween.moveLocalX(pins[0], -0.6f, 0.3f);
				// Both tweens last 0.3 seconds, so the completion of one of them marks the end of
				// the swap.
				LeanTween.moveLocalX(pins[1], 0, 0.3f).setOnComplete(()=>{
					LeanMove();
				});
			}
			else {
				// Here pins[2] is in the centre. It moves right while pins[0] takes the centre,
				// and then pins[0] and pins[1] swap.
				LeanTween.moveLocalX(pins[2], 0.6f, 0.3f);
				LeanTween.moveLocalX(pins[0], 0, 0.3f).setOnComplete(()=>{
					LeanTween.moveLocalX(pins[0], -0.6f, 0.3f);
					LeanTween.moveLocalX(pins[1], 0, 0.3f).setOnComplete(()=>{
						LeanMove();
					});
				});
			}
		}
		else if ((ball.transform.localPosition.x >= 0.5f) && (ball.transform.localPosition.x <= 0.7f)){
			
			if ((pins[2].transform.localPosition.x >= -0.1f) && (pins[2].transform.localPosition.x <= 0.1f)){
				LeanTween.moveLocalX(pins[1], 0, 0.3f);
				LeanTween.moveLocalX(pins[2], 0.6f, 0.3f).setOnComplete(()=>{
					LeanMove();
				});
			}
			else{
				LeanTween.moveLocalX(pins[2], 0, 0.3f);
				LeanTween.moveLocalX(pins[0], -0.6f, 0.3f).setOnComplete(()=>{
					LeanTween.moveLocalX(pins[1], 0, 0.3f);
					LeanTween.moveLocalX(pins[2], 0.6f, 0.3f).setOnComplete(()=>{
						LeanMove();
					});
				});
			}
		}
		else if ((ball.transform.localPosition.x >= -0.1f) && (ball.transform.localPosition.x <= 0.1f)){
			
			// If pins[2] is on the left, pins[0] is on the right. Three swaps restore the standard
			// layout.
			if ((pins[2].transform.localPosition.x >= -0.7f) && (pins[2].transform.localPosition.x <= -0.5f)){
				LeanTween.moveLocalX(pins[2], 0, 0.3f);
				LeanTween.moveLocalX(pins[1], -0.6f, 0.3f).setOnComplete(()=>{
					LeanTween.moveLocalX(pins[0], 0, 0.3f);
					LeanTween.moveLocalX(pins[2], 0.6f, 0.3f).setOnComplete(()=>{
						LeanTween.moveLocalX(pins[1], 0, 0.3f);
						LeanTween.moveLocalX(pins[0], -0.6f, 0.3f).setOnComplete(()=>{
							LeanMove();
						});
					});
				});
			}
			else {
				LeanMove();
			}
		}
	}
	
	/// <summary>
	/// Six fixed swaps return the pins to the standard layout after 1.8 seconds. A tail chosen by
	/// posBall then sets the final slot: 1 ends left, 2 and 5 end right, and 3 and 4 end centre.
	/// </summary>
	public void LeanMove(){
		LeanTween.moveLocalX(pins[1], -0.6f, 0.3f);
		LeanTween.moveLocalX(pins[0], 0, 0.3f).setOnComplete(()=>{
			LeanTween.moveLocalX(pins[0], 0.6f, 0.3f);
			LeanTween.moveLocalX(pins[2], 0, 0.3f).setOnComplete(()=>{
				LeanTween.moveLocalX(pins[1], 0, 0.3f);
				LeanTween.moveLocalX(pins[2], -0.6f, 0.3f).setOnComplete(()=>{
					LeanTween.moveLocalX(pins[0], 0, 0.3f);
					LeanTween.moveLocalX(pins[1], 0.6f, 0.3f).setOnComplete(()=>{
						LeanTween.moveLocalX(pins[2], 0, 0.3f);
						LeanTween.moveLocalX(pins[0], -0.6f, 0.3f).setOnComplete(()=>{
							LeanTween.moveLocalX(pins[1], 0, 0.3f);
							LeanTween.moveLocalX(pins[2], 0.6f, 0.3f).setOnComplete(()=>{
								
								// For 1, one swap moves pins[1] from 0 to -0.6, so SetDefault
								// reports state 1.
								if (posBall == 1){
									LeanTween.moveLocalX(pins[1], -0.6f, 0.3f);
									LeanTween.moveLocalX(pins[0], 0, 0.3f).setOnComplete(()=>{
										SetDefault();
									});
								}
								else if (posBall == 2){
									// Two swaps leave pins[1] at 0.6, with pins[0] in the centre
									// and pins[2] on the left, so SetDefault reports state 3.
									LeanTween.moveLocalX(pins[1], 0.6f, 0.3f);
									LeanTween.moveLocalX(pins[2], 0, 0.3f).setOnComplete(()=>{
										LeanTween.moveLocalX(pins[0], 0, 0.3f);
										LeanTween.moveLocalX(pins[2], -0.6f, 0.3f).setOnComplete(()=>{
											SetDefault();
										});
									});
								}
								else if (posBall == 3){
									LeanTween.moveLocalX(pins[1], -0.6f, 0.3f);
									LeanTween.moveLocalX(pins[0], 0, 0.3f).setOnComplete(()=>{
										LeanTween.moveLocalX(pins[0], 0.6f, 0.3f);
										LeanTween.moveLocalX(pins[2], 0, 0.3f).setOnComplete(()=>{
											LeanTween.moveLocalX(pins[1], 0, 0.3f);
											LeanTween.moveLocalX(pins[2], -0.6f, 0.3f).setOnComplete(()=>{
												SetDefault();
											});
										});
									});
								}
								else if (posBall == 4){
									LeanTween.moveLocalX(pins[1], -0.6f, 0.3f);
									LeanTween.moveLocalX(pins[0], 0, 0.3f).setOnComplete(()=>{
										LeanTween.moveLocalX(pins[0], 0.6f, 0.3f);
										LeanTween.moveLocalX(pins[2], 0, 0.3f).setOnComplete(()=>{
											LeanTween.moveLocalX(pins[1], 0, 0.3f);
											LeanTween.moveLocalX(pins[2], -0.6f, 0.3f).setOnComplete(()=>{
												SetDefault();
											});
										});
									});
								}
								else if (posBall == 5){
									LeanTween.moveLocalX(pins[1], 0.6f, 0.3f);
									LeanTween.moveLocalX(pins[2], 0, 0.3f).setOnComplete(()=>{
										LeanTween.moveLocalX(pins[0], 0, 0.3f);
										LeanTween.moveLocalX(pins[2], -0.6f, 0.3f).setOnComplete(()=>{
											SetDefault();
										});
									});
								}
								if (posBall == 6){
									LeanTween.moveLocalX(pins[1], -0.6f, 0.3f);
									LeanTween.moveLocalX(pins[0], 0, 0.3f).setOnComplete(()=>{
										SetDefault();
									});
								}
								
							});
						});
					});
					
				});
			});
		});
	}
	
}
