using UnityEngine;

public class fanrotat : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns 100 degrees per second about local z, independent of frame rate.
        transform.Rotate(0, 0, 100 * Time.deltaTime);
    }
}
