/*
 * A letter-entry puzzle. Each PutValue call appends a letter, updates the tutorial hints for the
 * prefixes O, OP, OPE and OPEN, then checks the entry against validValue. An entry that is too
 * long or not a prefix resets and triggers Error. An exact match hides the game, opens the door
 * and saves progress for room 21. ToggleMiniGame plays Show and sets the hint state after 0.7
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Door020MiniGame : MonoBehaviour
{
    public tk2dTextMesh letter;
    public string validValue;
    string currentValue;

    public RoomController controller;

    Animator animator;

    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();

        currentValue = string.Empty;
    }

    public void PutValue(string value)
    {
        currentValue += value;

        // These hint steps depend on the fixed strings here, not on validValue.
        if (currentValue == "O")
        {
            controller.tutorialAnimator.SetInteger("State", 2);
        }

        if (currentValue == "OP")
        {
            controller.tutorialAnimator.SetInteger("State", 3);
        }

        if (currentValue == "OPE")
        {
            controller.tutorialAnimator.SetInteger("State", 4);
        }

        if (currentValue == "OPEN")
        {
            controller.tutorialAnimator.SetInteger("State", 0);
        }

        // Length is checked first so the Substring below never asks for more characters than
        // validValue has. For example, with validValue OPEN, the entry OX fails the prefix test
        // and resets.
        if (currentValue.Length > validValue.Length)
        {
            currentValue = string.Empty;
            controller.tutorialAnimator.SetInteger("State", 1);
            letter.text = string.Empty;
            animator.SetTrigger("Error");
        }
        else if (!validValue.Substring(0, currentValue.Length).Equals(currentValue))
        {
            currentValue = string.Empty;
            controller.tutorialAnimator.SetInteger("State", 1);
            letter.text = string.Empty;
            animator.SetTrigger("Error");
        }
        else if (validValue.Equals(currentValue))
        {
            // The match branch runs only after both reset tests pass, so the door opens on the
            // single call that completes the word.
            animator.SetTrigger("Hide");
            controller.OpenDoor();

            controller.tutorialAnimator.SetInteger("State", 0);

            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 21)
            {
                PlayerPrefs.SetInt("LastOpenedRoomID", 21);
            }

            PlayerPrefs.SetInt("Room021State", 1);
            PlayerPrefs.Save();

            gameObject.SetActive(false);
            this.enabled = false;
        }
    }

    public void ToggleMiniGame()
    {
        StartCoroutine(OpenMiniGame());
    }

    IEnumerator OpenMiniGame()
    {
        animator.SetTrigger("Show");
        yield return new WaitForSeconds(0.7f);
        controller.tutorialAnimator.SetInteger("State", 1);
    }
}
