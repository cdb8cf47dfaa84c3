using UnityEngine;

/// <summary>
/// Three clicks crack the wall; the third reveals the safe and makes the lever collectable.
/// </summary>
public class Door038CrackWall : MonoBehaviour {

	public GameObject safe;
	public GameObject lever;
	private GameManager gameManager; // Crate the variable of gameManager
	/// <summary>
	/// Counts clicks from 1; at 3 the wall breaks and the script stops.
	/// </summary>
	private int crackStage = 1;
	public RoomController controller;

	private void Start () {
		// Find the game object with tag and get the script
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
	}

	public void CrackWall()
	{
		// Play the click sound
		AudioSource.PlayClipAtPoint (gameManager.sndClick, Vector3.zero);
		// Change the sprite of wall each click
		switch(crackStage)
		{
		case 1:
			this.gameObject.GetComponent<tk2dSprite>().SetSprite("Crack2");
			crackStage++;
			break;
		case 2:
			this.gameObject.GetComponent<tk2dSprite>().SetSprite("Crack3");
			crackStage++;
			break;
		case 3:
			AudioSource.PlayClipAtPoint (gameManager.sndTick, Vector3.zero);
			// State 2 points the hint at the lever.
			controller.tutorialAnimator.SetInteger ("State", 2);
			// Activate spriete safe
			safe.SetActive(true);
			// Activate the script for lever
			lever.GetComponent<PickedItem>().enabled = true;
			// Deactivate colliders triger
			this.gameObject.collider.enabled = false;
			// Deactivate the script
			this.enabled = false;
			break;
		}
	}
}
