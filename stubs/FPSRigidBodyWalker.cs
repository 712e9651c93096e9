// Stand-in for the FPS player controller: only the crouch state that the soldiers read. The player's
// movement, camera and gun are not here; tests and the example set crouched by hand.
using UnityEngine;

public class FPSRigidBodyWalker : MonoBehaviour
{
    public bool crouched;
}
