/*
 * Handles a head kill on the parent once damage drops below 5, unless WayPoints already reports a
 * body kill. It stops the hitbody, switches the parent to the death animation and hides the parent
 * three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Hithead : MonoBehaviour
{
    public int damage = 50;
    public RuntimeAnimatorController deathanim;
    public GameObject parent;
    public hitbody hb;
    bool yesss;
    public bool stop;
    void Start()
    {
        yesss = true;
        stop = false;
        
    }
    public IEnumerator bodydisappear() {
        yield return new WaitForSeconds(3f);
        parent.gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        if (damage < 5 && parent.GetComponent<WayPoints>().bodyshootdetection == false) {
            Debug.Log(yesss);
            hb.stop = true;
            parent.GetComponent<WayPoints>().headshootdetection = true;
            stop = true;
            parent.GetComponent<Animator>().runtimeAnimatorController = deathanim;
            // yesss lets the LevelControll counters and the disappear coroutine run only once,
            // even though the condition stays true on every later frame.
            if (yesss == true) {
                yesss = false;
                LevelControll.headshoots = LevelControll.headshoots + 1;
                LevelControll.deathcounts = LevelControll.deathcounts + 1;
                LevelControll.enemy_remainingcount = LevelControll.enemy_remainingcount - 1;
                parent.GetComponent<AudioSource>().volume = 0;
                StartCoroutine(bodydisappear());
            }
      
            
        }
    }
    private void OnCollisionEnter(Collision collision)
    {
        
       
    }
}
