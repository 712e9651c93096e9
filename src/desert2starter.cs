using UnityEngine;

public class desert2starter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Resets game speed every frame, so a zero timeScale never lasts here.
        Time.timeScale = 1;
    }
}
