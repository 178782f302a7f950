using UnityEngine;

/// <summary>
/// The base of the three screens: main menu, instructions and gameplay.
/// </summary>
public class BaseScreenBehaviour : MonoBehaviour
{
}
