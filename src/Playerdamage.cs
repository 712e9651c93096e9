using UnityEngine;

/// <summary>
/// The player's hit points. Static, so every soldier and gunman takes its 50 per shot from the same
/// count; their health bars drop once for every 100, starting from 1000.
/// </summary>
public class Playerdamage : MonoBehaviour
{
    public static int playerhealth = 1000;
}
