using UnityEngine;

public class GameControlleroverall : MonoBehaviour {
	/// <summary>
	/// This is static, so it outlives scene loads.
	/// </summary>
	public static bool fireRecognize = false;
	// Use this for initialization
	void Start () {

		// Cleared at level start so EnemyPositioning2 soldiers hold fire until it is set again.
		fireRecognize = false;
	}
}
