/*
 * Checks letter values entered one at a time against validValue. A wrong prefix or overlong input
 * clears the entry, sets isRight false, reshuffles the board through ShowBack and plays an error
 * sound. A full match slides the board down, hides it, opens the door and records progress.
 */
using UnityEngine;

public class Door058Controller : MonoBehaviour {

	public string validValue;

	public string currentValue;

	public RoomController controller;

	 private GameManager gameManager;

	public Door058LetterList letterList;

	public bool isRight = true;

	void Start()
	{
		currentValue = string.Empty;
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void PutValue(string value)
	{
		// With validValue "1325", entering "13" passes the prefix check and then "25" completes
		// the match, while "12" fails at once. isRight is left false for the tile to reset.
		currentValue += value;

		if (currentValue.Length > validValue.Length) {
			currentValue = string.Empty;
			letterList.ShowBack();
			isRight = false;
			AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
		} else {
			if (!validValue.Substring(0, currentValue.Length).Equals(currentValue))
			{
				currentValue = string.Empty;
				letterList.ShowBack();
				isRight = false;
				AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
			} else {
				if (validValue.Equals(currentValue))
				{
					AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
					LeanTween.moveLocalY (letterList.gameObject, -8, 1).setOnComplete (() => {
							letterList.gameObject.SetActive(false);
							controller.OpenDoor();
							if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 59){
								PlayerPrefs.SetInt("LastOpenedRoomID", 59);
							}
							PlayerPrefs.SetInt("Room059State", 1);
							PlayerPrefs.Save();
						});
				}
			}
		}
	}


}
