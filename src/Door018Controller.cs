/*
 * Tests whether seven contacts sit at their required rotations and, if they all do, has the
 * Door018Wire fix the wire. Each test allows a band of about ten degrees either side of the target
 * on eulerAngles.z. Unity reports that value in the 0..360 range, so a 0-degree target is tested
 * as 0–10 or above 350.
 */
using UnityEngine;

public class Door018Controller : MonoBehaviour
{
    public GameObject[] contact;
    public GameObject[] lamp;

    public Door018Wire wireController;

    public void CheckContacts()
    {
        if (contact[0].transform.eulerAngles.z >= 0 && contact[0].transform.eulerAngles.z <= 10 || contact[0].transform.eulerAngles.z > 350)
        {
            if (contact[1].transform.eulerAngles.z > 170 && contact[1].transform.eulerAngles.z < 190)
            {
                // Contacts 2 and 4 accept either 180 or 0 degrees, so either of two opposite
                // orientations passes.
                if (contact[2].transform.eulerAngles.z >= 170 && contact[2].transform.eulerAngles.z < 190 || contact[2].transform.eulerAngles.z >= 0 && contact[2].transform.eulerAngles.z < 10 || contact[2].transform.eulerAngles.z > 350)
                {
                    if (contact[3].transform.eulerAngles.z > 260 && contact[3].transform.eulerAngles.z < 280)
                    {
                        if (contact[4].transform.eulerAngles.z >= 170 && contact[4].transform.eulerAngles.z < 190 || contact[4].transform.eulerAngles.z >= 0 && contact[4].transform.eulerAngles.z < 10 || contact[4].transform.eulerAngles.z > 350)
                        {
                            if (contact[5].transform.eulerAngles.z > 80 && contact[5].transform.eulerAngles.z < 100)
                            {
                                if (contact[6].transform.eulerAngles.z > 80 && contact[6].transform.eulerAngles.z < 100)
                                {
                                    wireController.FixWire();
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
