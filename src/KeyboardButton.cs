using UnityEngine;

/// <summary>
/// A key of the keypad: its UI item sends Click, which types the key's value.
/// </summary>
public class KeyboardButton : MonoBehaviour
{
	public string value;
	public KeyboardController keyboardController;

	public void Click()
	{
		keyboardController.PutValue(value);
	}
}
