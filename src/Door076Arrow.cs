/*
 * Turns a dial pointer while it is held and brightens a light as the pointer nears a full turn.
 * OnDownClock and OnUpClock switch isUsed on and off with touch sounds, and Update advances the
 * angle by one degree per frame while it is held. At 360 degrees it sets the tutorial state to 2,
 * makes the light opaque, enables the axe's collider, and disables its own collider and this
 * component.
 */
using UnityEngine;


public class Door076Arrow : MonoBehaviour {
	
	public float arrowPosZ;
	public float alpha;
	bool isUsed = false;
	
	public GameObject light;
	public GameObject axe;
	
	public RoomController controller;
	GameManager gameManager;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void OnDownClock(){
		isUsed = true;
		AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);
	}
	
	public void OnUpClock(){
		isUsed = false;
		AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
	}
	
	void Update () {
		
		if (isUsed == true){
			arrowPosZ += 1;
			transform.localEulerAngles = new Vector3(0,0,-arrowPosZ);
		}
		
		// From 280 degrees the light's alpha rises by 0.1 for every 10 degrees. For example, 285
		// gives 0.2 and 355 gives 0.9. Below 280 the colour is left unchanged.
		if (arrowPosZ >= 360){
			controller.tutorialAnimator.SetInteger("State", 2);
			light.GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
			axe.collider.enabled = true;
			collider.enabled = false;
			this.enabled = false;
		}
		else if (arrowPosZ >=350 && arrowPosZ <360){
			light.GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0.9f);
		}
		else if (arrowPosZ >=340 && arrowPosZ <350){
			light.GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0.8f);
		}
		else if (arrowPosZ >=330 && arrowPosZ <340){
			light.GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0.7f);
		}
		else if (arrowPosZ >=320 && arrowPosZ <330){
			light.GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0.6f);
		}
		else if (arrowPosZ >=310 && arrowPosZ <320){
			light.GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0.5f);
		}
		else if (arrowPosZ >=300 && arrowPosZ <310){
			light.GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0.4f);
		}
		else if (arrowPosZ >=290 && arrowPosZ <300){
			light.GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0.3f);
		}
		else if (arrowPosZ >=280 && arrowPosZ <290){
			light.GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0.2f);
		}
		
	}
	
}
