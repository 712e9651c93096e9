/*
 * Four static flags, shared by every sensor instance, record whether the player last entered an
 * "on" or an "off" zone for each of four triggers. On entry, each sensor compares its own tag with
 * the player's tag and sets or clears one flag.
 */
using UnityEngine;

public class Trigger_Sensor : MonoBehaviour
{
    public static bool triggerOne;
    public static bool triggertwo;
    public static bool triggerthree;
    public static bool triggerfour;




    // Start is called before the first frame update
    void Start()
    {
        // Every instance's Start resets all four flags, so a sensor enabled later clears state
        // that other sensors already set.
        triggerOne = false;
        triggertwo = false;
        triggerthree = false;
        triggerfour = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        // Tags are matched as exact, case-sensitive strings against the scene's tags, and
        // colliders not tagged Player change nothing.
        if(this.gameObject.tag == "TriggerOne" && other.tag == "Player")
        {
            triggerOne = true;
        }

        if(this.gameObject.tag == "TriggerOne_Off" && other.tag == "Player")
        {
            triggerOne = false;
        }

        if(this.gameObject.tag == "Triggertwo" && other.tag == "Player")
        {
            triggertwo = true;
        }

        if(this.gameObject.tag == "Triggertwo_Off" && other.tag == "Player")
        {
            triggertwo = false;
        }

        if (this.gameObject.tag == "Triggerthree" && other.tag == "Player")
        {
            triggerthree = true;
        }

        if(this.gameObject.tag == "Triggerthree_off" && other.tag == "Player")
        {
            triggerthree = false;
        }

        if(this.gameObject.tag == "Triggerfour" && other.tag == "Player")
        {
            triggerfour = true;
        }

        if (this.gameObject.tag == "Triggerfour_off" && other.tag == "Player")
        {
            triggerfour = false;
        }

    }
}
