/*
 * Builds the room-44 code from the values sent by Door044Button and checks it after each press. A
 * string that is too long or has a wrong prefix is cleared, with State 2 and an error sound. A
 * full match disables every button's collider, opens the door and saves progress for room 45.
 * Otherwise the tutorial animator shows the next expected digit.
 */
using UnityEngine;
using System;

public class Door044Controller : MonoBehaviour {

    public string validValue;
    string currentValue;

    public RoomController controller;

    GameManager gameManager;

    public GameObject[] buttons;

    void Start()
    {
        currentValue = string.Empty;
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void PutValue(string value)
    {
        currentValue += value;
        // Example: with validValue "213", the presses "2", "1", "3" reach a full match. The
        // presses "2", "3" fail the prefix test on the second press and clear the entry.
        if (currentValue.Length > validValue.Length)
        {
            currentValue = string.Empty;
            controller.tutorialAnimator.SetInteger("State", 2);
            AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
        }
        else if (!validValue.Substring(0, currentValue.Length).Equals(currentValue))
        {
            currentValue = string.Empty;
            controller.tutorialAnimator.SetInteger("State", 2);
            AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
        }
        else if (validValue.Equals(currentValue))
        {
            controller.tutorialAnimator.SetInteger("State", 0);

            foreach (var button in buttons)
            {
                // Turning off the button colliders stops further presses once the code is solved.
                button.collider.enabled = false;
            }
            
            controller.OpenDoor();

            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 45)
                PlayerPrefs.SetInt("LastOpenedRoomID", 45);

            PlayerPrefs.SetInt("Room045State", 1);
            PlayerPrefs.Save();
            return;
        }

        // Takes the next character of validValue as the hint State, so validValue must contain
        // only digits.
        controller.tutorialAnimator.SetInteger("State", int.Parse(validValue.Substring(currentValue.Length, 1)));

    }
}
