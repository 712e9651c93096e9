/*
 * Moves an object around a looping list of waypoints each frame, with behaviour chosen by its tag.
 * Objects tagged "alpha1" and "alpha2" walk only while their matching static flag on
 * Trigger_Sensor is false, while "alpha3" always walks. All three turn toward the target and set
 * the walking animator unless the linked hitbody has set its stop flag. Any other tag only slides
 * toward the waypoints without turning, and only when the list has a non-null first entry.
 */
using UnityEngine;

public class WayPoints : MonoBehaviour {
    /// <summary>
    /// Read by hitbody: while this is true, a body-damage death is not applied.
    /// </summary>
    public bool headshootdetection;
    /// <summary>
    /// Set true by hitbody when body damage kills this enemy.
    /// </summary>
    public bool bodyshootdetection;
    public GameObject[] wayPoints;
    /// <summary>
    /// Index of the current target in wayPoints, which wraps to 0 after the last entry.
    /// </summary>
    public int currentIndex = 0;
    /// <summary>
    /// Units per second passed to MoveTowards, so the default of 0 leaves the object in place.
    /// </summary>
    public float movingSpeed = 0;
    public RuntimeAnimatorController samwalking;
    /// <summary>
    /// Its stop flag is set when body damage reaches zero, which keeps the walking controller from
    /// overwriting the death animation.
    /// </summary>
    public hitbody hb;

    // Use this for initialization
    void Start () {

        headshootdetection = false;
        bodyshootdetection = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (gameObject.tag == "alpha1")
        {
            if (!Trigger_Sensor.triggerOne)
            {
                if (!hb.stop)
                {
                    gameObject.GetComponent<Animator>().runtimeAnimatorController = samwalking;
                }
                // Distance is measured before moving, so the index advances only on a frame that
                // starts within 1 unit of the target.
                float distance = Vector3.Distance(transform.position, wayPoints[currentIndex].transform.position);
                if (distance > 1f)
                {
                    Quaternion wpRotation = Quaternion.LookRotation(wayPoints[currentIndex].transform.position - transform.position);
                    // Slerp clamps its factor to 1, so at 60 fps (deltaTime ≈ 0.0167, factor ≈
                    // 1.67) the turn completes in a single frame.
                    transform.rotation = Quaternion.Slerp(transform.rotation, wpRotation, Time.deltaTime * 100);
                    // MoveTowards never overshoots: at a speed of 3 with deltaTime 0.02, the
                    // object moves at most 0.06 units.
                    transform.position = Vector3.MoveTowards(transform.position, wayPoints[currentIndex].transform.position, Time.deltaTime * movingSpeed);
                }
                if (distance <= 1f)
                {
                    // With 3 waypoints the index runs 0, 1, 2 and then back to 0, so the route
                    // loops.
                    if (currentIndex < wayPoints.Length - 1)
                    {
                        currentIndex++;
                    }

                    else
                        currentIndex = 0;
                }
            }
        }
        else if(gameObject.tag=="alpha2")
        {
            // alpha2 uses triggertwo, a separate flag from the triggerOne flag that alpha1 checks.
            if (!Trigger_Sensor.triggertwo)
            {
                if(!hb.stop)
                {
                gameObject.GetComponent<Animator>().runtimeAnimatorController = samwalking;
                }
                float distance = Vector3.Distance(transform.position, wayPoints[currentIndex].transform.position);
                if (distance > 1f)
                {
                    Quaternion wpRotation = Quaternion.LookRotation(wayPoints[currentIndex].transform.position - transform.position);
                    transform.rotation = Quaternion.Slerp(transform.rotation, wpRotation, Time.deltaTime * 100);
                    transform.position = Vector3.MoveTowards(transform.position, wayPoints[currentIndex].transform.position, Time.deltaTime * movingSpeed);
                }
                if (distance <= 1f)
                {
                    if (currentIndex < wayPoints.Length - 1)
                    {
                        currentIndex++;
                    }

                    else
                        currentIndex = 0;
                }
            }
        }
        else if (gameObject.tag == "alpha3")
        {
                // Unlike the first two tags, alpha3 has no trigger check, so it walks every frame.
                if (!hb.stop)
                {
                    gameObject.GetComponent<Animator>().runtimeAnimatorController = samwalking;
                }
                float distance = Vector3.Distance(transform.position, wayPoints[currentIndex].transform.position);
                if (distance > 1f)
                {
                    Quaternion wpRotation = Quaternion.LookRotation(wayPoints[currentIndex].transform.position - transform.position);
                    transform.rotation = Quaternion.Slerp(transform.rotation, wpRotation, Time.deltaTime * 100);
                    transform.position = Vector3.MoveTowards(transform.position, wayPoints[currentIndex].transform.position, Time.deltaTime * movingSpeed);
                }
                if (distance <= 1f)
                {
                    if (currentIndex < wayPoints.Length - 1)
                    {
                        currentIndex++;
                    }

                    else
                        currentIndex = 0;
                }
            }
    
        else if (wayPoints.Length > 0 && wayPoints[0] != null)
        {
            float distance = Vector3.Distance(transform.position, wayPoints[currentIndex].transform.position);
            if (distance > 1f)
            {
                // Objects in this branch move without turning to face the waypoint.
                transform.position = Vector3.MoveTowards(transform.position, wayPoints[currentIndex].transform.position, Time.deltaTime * movingSpeed);
            }
            if (distance <= 1f)
            {
                if (currentIndex < wayPoints.Length - 1)
                {
                    currentIndex++;
                }

                else
                    currentIndex = 0;
            }
        }
    }
}
