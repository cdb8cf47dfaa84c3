using UnityEngine;

/// <summary>
/// The weight that a shake drops onto the box; the box reads nothing from it.
/// </summary>
public class Door010Weight : MonoBehaviour
{
}
