/*
 * Sets starting saved preferences the first time the game runs, and keeps one instance of this
 * object alive across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sounds : MonoBehaviour {

    public static Sounds playerInstance;

    // Use this for initialization
    void Start ()
    {
        // GetInt returns 0 for a missing key, so this block runs only until the flag is set to 1.
        if (PlayerPrefs.GetInt ("firsttime") == 0)
        {
            	PlayerPrefs.SetInt("firsttime",1);
                
                PlayerPrefs.SetInt("primarygun",2);
                PlayerPrefs.SetInt("secondarygun",2);
                PlayerPrefs.SetInt ("coins",12000);
                PlayerPrefs.SetInt("gerNum", 10);
                PlayerPrefs.SetInt("healNum",0);
                PlayerPrefs.SetInt("levelcompleted",8);
        }
        DontDestroyOnLoad (this);

        // The first instance becomes the shared one, and any later copy destroys its own game
        // object.
        if (playerInstance == null) {
            playerInstance = this;
        } else {
            DestroyObject (gameObject);
        }
    }

    // Update is called once per frame
    void Update ()
    {
    }

}
