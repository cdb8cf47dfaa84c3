/*
 * When something enters this trigger, the box plays a tick, hides the weight, shows the smashed
 * sprite and reveals the key.
 */
using UnityEngine;

public class Door010Box : MonoBehaviour 
{
	public GameObject weight;
	private GameManager gameManager;
	private float elapsedTime;
	private float elapsedResetTime;
	public RoomController roomController;
	public tk2dSprite sprite;
	public GameObject key;
	public Door010Weight weight_info;
	private Vector3 currentAcceleration = Vector3.zero;
	private float timeToShake = 1.5f;

	void Start()
	{
		this.currentAcceleration = Input.acceleration;
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		// Start replaces any assigned roomController with the RoomController found on this object
		// or a parent.
		this.roomController = this.GetComponentInParent<RoomController>();
	}

	void OnTriggerEnter()
	{
		AudioSource.PlayClipAtPoint(this.gameManager.sndTick, Vector3.zero);
		this.weight.SetActive(false);
		this.sprite.SetSprite("Smashed_box");
		this.key.SetActive(true);
	}
}
