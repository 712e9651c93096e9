using UnityEngine;

/// <summary>
/// Script of the "Loading" scene. loadcomand is set just before that scene loads and says where it
/// leads: 0 from the gun screens, 1 the next level, 2 home.
/// </summary>
public class Loading : MonoBehaviour
{
    public static int loadcomand;
}
