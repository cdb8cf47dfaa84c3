/*
 * Each call rotates the contact 90 degrees clockwise over 0.2 seconds and then asks the
 * Door018Controller to check all contacts.
 */
using UnityEngine;

public class Door018Contacts : MonoBehaviour
{
    public Door018Controller controller;

    private GameManager gameManager;

    /// <summary>
    /// Set while a rotation tween runs, so overlapping calls don't start a new turn from a
    /// mid-tween angle.
    /// </summary>
    bool isBusy = false;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void RotateContact()
    {
        if (!isBusy)
        {
            isBusy = true;
            AudioSource.PlayClipAtPoint(gameManager.sndClick2, new Vector3(0, 0, 0));
            LeanTween.rotateZ(gameObject, gameObject.transform.eulerAngles.z - 90, 0.2f).setOnComplete(() => 
                              {
                controller.CheckContacts();
                isBusy = false;
            });
        }
    }
}
