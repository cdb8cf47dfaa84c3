using UnityEngine;

/// <summary>
/// Cycles the symbol Minus, Plus, Question, then back on each click.
/// </summary>
public class Door035Symbol : MonoBehaviour {
	
	private GameManager gameManager; // Create the variable of gameManager
	/// <summary>
	/// Starts at 1, so the first click shows Minus.
	/// </summary>
	private int switchSymbol = 1;

	private void Start () {
		// Find the game object with tag and get the script
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
	}

	public void ClickSymbol()
	{
		AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);
		switch (switchSymbol) {
		case 1:
			this.gameObject.GetComponent<tk2dSprite>().SetSprite("Minus");
			switchSymbol = 2;
			break;
		case 2:
			this.gameObject.GetComponent<tk2dSprite>().SetSprite("Plus");
			switchSymbol = 3;
			break;
		case 3:
			this.gameObject.GetComponent<tk2dSprite>().SetSprite("Question");
			switchSymbol = 1;
			break;
		}
	}
}
