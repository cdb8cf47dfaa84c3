/*
 * A fly trap. Pressing opens it, and releasing closes it and arms it for 0.5 seconds. Any object
 * named Fly inside the trigger during that time is deactivated. After the 0.5 seconds the room
 * controller checks whether both flies are gone.
 */
using UnityEngine;

// Attached to a box collider

public class Door051TrapController : MonoBehaviour
{
    private GameManager gameManager;
    private bool isActive = false;
    public Door051COntroller flyController;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
    public void OnDown()
    {
        gameObject.GetComponent<tk2dSprite>().SetSprite("OpenedTrap");
    }

    public void OnRelease()
    {
        isActive = true;
        gameObject.GetComponent<tk2dSprite>().SetSprite("ClosedTrap");
        // Timer runs even after a catch, and that call is what lets the door open after the last
        // fly.
        Invoke("Timer", 0.5f);
    }

    void OnTriggerStay(Collider other)
    {
        // The check matches the name exactly, so every catchable fly must be named Fly.
        if (other.gameObject.name == "Fly" && isActive == true)
        {
            isActive = false;
            other.gameObject.SetActive(false);
            gameObject.collider.enabled = false;
            this.enabled = false;
        }
    }

    private void Timer()
    {
        isActive = false;
        flyController.ControlFly();
    }
}
