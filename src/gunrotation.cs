using UnityEngine;

public class gunrotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
        // "shoort" objects spin backwards around X, others around Y, both at 15 degrees per
        // second.
        if(this.gameObject.tag =="shoort")
        {
            this.transform.Rotate(-15 * Time.deltaTime, 0, 0);
        }
        else
            {
                this.transform.Rotate(0, 15 * Time.deltaTime, 0);
            }
	}
}
