/*
 * Sets up and times the letter board. ChangePos gives every tile a random sprite, then picks four
 * distinct tile indices from 0 to 22 that receive the fixed sprites 13, 14, 4 and 12.
 * CheckSpriteId then copies each tile's sprite id into its value. HideBack fades all shirts for a
 * two-second preview and Timer fades them back. ShowBack covers the tiles and reshuffles the board
 * after a wrong entry.
 */
using UnityEngine;

public class Door058LetterList : MonoBehaviour {

	public GameObject[] latters;

	private bool isActive;

	private bool isHide;

	public bool isBtnActive = true;

	private bool isSoundUsed;

	private float i1;

	private float i2;

	private float i3;

	private float i4;

	public int sId1;
	public int sId2;
	public int sId3;
	public int sId4;

	private GameManager gameManager;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		ChangePos();
	}

	public void ChangePos()
	{
		foreach (GameObject latter in latters) {
			latter.GetComponent<Door058Latter>().ChangeLatter();
		}

		i1 = Mathf.Ceil(Random.Range(0, 23));
		sId1 = (int)i1;

		i2 = Mathf.Ceil(Random.Range(0, 23));
		sId2 = (int)i2;

		i3 = Mathf.Ceil(Random.Range(0, 23));
		sId3 = (int)i3;

		i4 = Mathf.Ceil(Random.Range(0, 23));
		sId4 = (int)i4;
		CheckPos();
	}

	/// <summary>
	/// Each duplicate is rerolled until it differs from the other three positions.
	/// </summary>
	public void CheckPos()
	{
		while (sId1 == sId2 || sId1 == sId3 || sId1 == sId4) {
			i1 = Mathf.Ceil(Random.Range(0, 23));
			sId1 = (int)i1;
		}

		while (sId2 == sId1 || sId2 == sId3 || sId2 == sId4) {
			i2 = Mathf.Ceil(Random.Range(0, 23));
			sId2 = (int)i2;
		}

		while (sId3 == sId1 || sId3 == sId2 || sId3 == sId4) {
			i3 = Mathf.Ceil(Random.Range(0, 23));
			sId3 = (int)i3;
		}



		// If sId4 equals sId1, only sId4 is rerolled here, since the earlier ids are already
		// fixed.
		while (sId4 == sId1 || sId4 == sId2 || sId4 == sId3) {
			i4 = Mathf.Ceil(Random.Range(0, 23));
			sId4 = (int)i4;
		}


		// The fixed sprites are applied only after all four indices differ, and CheckSpriteId runs
		// afterwards so each value matches its final sprite.
		Latter();

		foreach (GameObject latter in latters) {
			latter.GetComponent<Door058Latter>().CheckSpriteId();
			latter.GetComponent<Door058Latter>().isHide = false;
		}
	}

	/// <summary>
	/// Indices go up to 22, so latters must hold at least 23 tiles.
	/// </summary>
	private void Latter()
	{
		latters[sId1].GetComponent<tk2dSprite>().SetSprite(13);

		latters[sId2].GetComponent<tk2dSprite>().SetSprite(14);

		latters[sId3].GetComponent<tk2dSprite>().SetSprite(4);

		latters[sId4].GetComponent<tk2dSprite>().SetSprite(12);
	}

	public void HideBack()
	{
		// Any tile's HideBack clears isBtnActive, so the preview works only before the player
		// starts picking.
		if (!isHide && isBtnActive) {
			isHide = true;
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
			foreach (GameObject latter in latters)
			{
				latter.GetComponent<Door058Latter> ().back.collider.enabled = false;
				LeanTween.alpha (latter.GetComponent<Door058Latter> ().shirt, 0, 0.1f).setOnComplete (()=>{
					// Each tile's tween schedules Timer, and isSoundUsed lets only the first call
					// act until the shirts have faded back in.
					Invoke("Timer", 2);
				});
			}
		}
	}

	private void Timer()
	{
		if (!isSoundUsed) {
			isSoundUsed = true;
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
			foreach (GameObject latter in latters) {
				LeanTween.alpha(latter.GetComponent<Door058Latter>().shirt, 1, 0.1f).setOnComplete(()=>{
					isHide = false;
					isSoundUsed = false;
				});
				// Colliders come back right away rather than after the fade.
				latter.GetComponent<Door058Latter> ().back.collider.enabled = true;
			}
		}
	}

	public void ShowBack()
	{
		if (!isHide) {
			isHide = true;

			foreach (GameObject latter in latters) {
				// ChangePos runs in each tile's completion callback, and isBtnActive is restored
				// so the preview can be used again.
				LeanTween.alpha (latter.GetComponent<Door058Latter> ().shirt, 1, 0.1f).setOnComplete (() => {
					ChangePos ();
					isHide = false;
					isBtnActive = true;
				});
			}
		}
	}
}
