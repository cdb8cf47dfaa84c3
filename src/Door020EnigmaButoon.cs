/*
 * Shows this button's letter on the minigame's text and appends it to the minigame's entry.
 */
using UnityEngine;

public class Door020EnigmaButoon : MonoBehaviour
{
    public Door020MiniGame controller;
    public string thisLetter;

    void Click()
    {
        controller.letter.text = thisLetter;
        controller.PutValue(thisLetter);
    }
}
