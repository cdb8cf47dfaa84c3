/*
 * A light switch with two states held in lightsSwitch. In state 1, with the lamp active, it turns
 * the lamp off, disables its own collider and moves to state 2. In state 2, an active lamp is
 * switched back on and the state returns to 1. Otherwise, if the UV lamp renderer is visible, the
 * room and door change to UV sprites, the button's collider is enabled, and the switch, UV lamp
 * and box are hidden.
 */
using UnityEngine;

public class Door055Switch : MonoBehaviour 
{
	public GameObject lamp;
	public GameObject light;
	public GameObject uVLamp;
	public GameObject door;
	public GameObject room;
	public GameObject box;
	public GameObject button;
	private GameManager gameManager;
	public RoomController controller;
	public int lightsSwitch = 1;
	
	// Use this for initialization
	void Start () 
	{	
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void SwitchLight()
	{
		// The click plays on every call, even when neither branch changes anything.
		AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
		switch (lightsSwitch)
		{
			case 1:
				if (lamp.activeSelf == true)
				{
					controller.tutorialAnimator.SetInteger("State",3);
					gameObject.collider.enabled = false;
					LeanTween.rotateZ(gameObject, 0, 0.2f);
					lamp.GetComponent<tk2dSprite>().SetSprite("HotLampOff");
					light.SetActive(false);
					lightsSwitch++;
				}
				break;
				
			case 2:
				if (lamp.activeSelf == true)
				{
					LeanTween.rotateZ(gameObject, -90, 0.2f);
					controller.tutorialAnimator.SetInteger("State",2);
					lamp.GetComponent<tk2dSprite>().SetSprite("LampON");
					light.SetActive(true);
					lightsSwitch = 1;
				}
				else if (uVLamp.renderer.enabled == true)
				{
					controller.tutorialAnimator.SetInteger("State",7);
					button.collider.enabled = true;
					uVLamp.SetActive(false);
					gameObject.SetActive(false);
					room.GetComponent<tk2dSprite>().SetSprite("UVBaground");
					door.GetComponent<tk2dSprite>().SetSprite("UVDoor");
					box.SetActive(false);
				}
				break;
		}
	}
}
