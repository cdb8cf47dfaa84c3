using UnityEngine;

/// <summary>
/// A room's keypad. Its keys put their characters in; once as many as the room's code has are typed, the right
/// code raises OnValidValueEntered and a wrong one reads "ERROR" until the next key starts a new entry.
/// </summary>
public class KeyboardController : MonoBehaviour
{
	public event System.Action OnValidValueEntered;
	public string validValue;
	public string currentValue = string.Empty;
	private GameManager gameManager;

	void Awake()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Shows the keypad, or hides it if shown.
	/// </summary>
	public void ToggleKeyboard()
	{
		gameObject.SetActive(!gameObject.activeSelf);
	}

	public void PutValue(string value)
	{
		if (currentValue == "ERROR" || currentValue.Length >= validValue.Length) {
			currentValue = string.Empty;
		}
		currentValue += value;
		if (currentValue.Length == validValue.Length) {
			if (currentValue == validValue) {
				if (OnValidValueEntered != null) {
					OnValidValueEntered();
				}
			} else {
				currentValue = "ERROR";
				AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
			}
		}
	}
}
