/*
 * Each click turns the switch to the next of three positions, wrapping from 2 back to 0. It then
 * sets isRight by comparing with validPosition and reports to Door021Minigame.
 */
using UnityEngine;

public class Door021Switch : MonoBehaviour
{
    public bool isRight;
    public Vector3[] positions;
    public int currentPosition;
    public int validPosition;

    public Door021Minigame controller;

    // Use this for initialization
    void Start()
    {

    }

    void Click()
    {
        // The cycle runs 0→1→2→0, so positions needs at least three Euler angles.
        if (currentPosition == 2)
        {
            currentPosition = 0;
            transform.localRotation = Quaternion.Euler(positions[currentPosition]);
        }
        else if (currentPosition < 2)
        {
            currentPosition++;
            transform.localRotation = Quaternion.Euler(positions[currentPosition]);
        }
        if (currentPosition == validPosition)
        {
            isRight = true;
        }
        else if (currentPosition != validPosition)
        {
            isRight = false;
        }
        controller.PutValue();
    }
}
