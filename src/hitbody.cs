/*
 * Checks this body part's damage each frame. Once damage is zero or less and the parent's
 * WayPoints records no head shot, it marks a body-shot death, stops walking, switches to the death
 * controller, and hides the parent three seconds later.
 */
using UnityEngine;
using System.Collections;

public class hitbody : MonoBehaviour {

    public int damage = 50;
    public RuntimeAnimatorController deathanim;
    public GameObject parent;
    public bool stop;
    public bool yesss;

    // Use this for initialization
    void Start () {
        yesss = true;
        stop = false;

    }
	
    public IEnumerator bodydisappear()
    {
        yield return new WaitForSeconds(3.0f);
        parent.gameObject.SetActive (false);
	}
    void Update(){
        if (damage <= 0 && !parent.GetComponent<WayPoints>().headshootdetection)
        {
            parent.GetComponent<WayPoints>().bodyshootdetection = true;
            stop = true;
            parent.GetComponent<Animator>().runtimeAnimatorController = deathanim;
            // The yesss latch makes the counter updates, the muting and the hide coroutine run
            // only once, while the lines above it repeat every frame.
            if(yesss == true)
            {
                yesss = false;
            LevelControll.deathcounts++;
            LevelControll.enemy_remainingcount--;
            parent.GetComponent<AudioSource>().volume = 0;
            StartCoroutine(bodydisappear());
            }
        }
    }
    void OnCollisionEnter(Collision other)
    {
    }
}
