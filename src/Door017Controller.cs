/*
 * Builds the entry from keypad characters and compares it with validPassword, while a tutorial
 * animator hints at the next digit. A full correct entry disables every button collider, opens the
 * door and saves progress. A wrong prefix, or a wrong full entry, clears the entry, plays an error
 * sound and hides every entered symbol.
 */
using UnityEngine;

public class Door017Controller : MonoBehaviour
{
    public string validPassword;
    public RoomController controller;
    public GameObject[] symbols;
    GameManager gameManager;
    public GameObject[] buttons;

    private string currentPassword = string.Empty;

    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void enterPasswordChar(string str)
    {
        currentPassword += str;

        // The full comparison runs only once the entry reaches full length. Shorter entries are
        // prefix-checked below, so a mistake is caught at the first wrong character.
        if (currentPassword.Length == validPassword.Length)
        {
            if (currentPassword.Equals(validPassword))
            {
                foreach (GameObject button in buttons)
                {
                    button.collider.enabled = false;
                }
                controller.tutorialAnimator.SetInteger("State", 0);
                GetComponent<RoomController>().OpenDoor();

                // Raises the saved furthest room to 18 but never lowers it.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 18)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 18);
                }

                PlayerPrefs.SetInt("Room018State", 1);
                PlayerPrefs.Save();
            }
            else
            {
                currentPassword = string.Empty;
                AudioSource.PlayClipAtPoint(gameManager.sndDz, new Vector3(0, 0, 0));
                controller.tutorialAnimator.SetInteger("State", 1);
                foreach (GameObject symbol in symbols)
                {
                    symbol.SetActive(false);
                }
            }
        }
        else if (!currentPassword.Equals(validPassword.Substring(0, currentPassword.Length)))
        {
            AudioSource.PlayClipAtPoint(gameManager.sndDz, new Vector3(0, 0, 0));
            currentPassword = string.Empty;
            controller.tutorialAnimator.SetInteger("State", 1);
            foreach (GameObject symbol in symbols)
            {
                symbol.SetActive(false);
            }
        }
        // After each input, including a reset, the hint state becomes the next expected character
        // parsed as an integer, so validPassword must be all digits. For example, with password
        // 312 and 3 entered, State is set to 1.
        if (currentPassword.Length < validPassword.Length)
        {
            controller.tutorialAnimator.SetInteger("State", int.Parse(validPassword.Substring(currentPassword.Length, 1)));
        }
    }
}
