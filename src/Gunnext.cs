/*
 * Runs the primary-weapon carousel with the same index, slide and lock scheme as the secondary
 * one, but over AK47, MP5 and MP4. Ownership is kept in the PlayerPrefs key "primarygun", and the
 * equipped index in the static primaryselectedgun. next and previous move the index between 0 and
 * 2 only while buttonslock is true. Update slides this object toward saveguntransform1 at 8 units
 * per second, reopens the buttons on arrival, and refreshes coins, visibility, stats and price
 * every frame. Start clears Primary, so the screen opens on the primary set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Gunnext : MonoBehaviour
{
    /// <summary>
    /// Static, so it persists across scene loads and Start can restore the carousel to the equipped
    /// primary.
    /// </summary>
    public static int primaryselectedgun;
    public Transform saveguntransform;
    public GameObject saveguntransform1;
    public Text gunname;
    public Text price;
    public Text coin;
    int currentgun;
    /// <summary>
    /// Index the last slide finished at; Update compares it with currentgun to tell whether a slide
    /// is pending.
    /// </summary>
    int previougun_state;
    bool buttonslock;
    public GameObject primarybutton;

    public static bool Primary;
    public GameObject primaryGuns;
    public GameObject secondryguns;
    public GameObject primaryPanel;
    public GameObject secondrypanel;
    public GameObject buy;
    public GameObject equiped;
    public RuntimeAnimatorController insufficenttext;

    public RuntimeAnimatorController equippedtext;
    public GameObject insuff;
    public GameObject equippedan;


    public Image demage;
    public Image firerate;
    public Image clip;

    // Start is called before the first frame update
    void Start()
    {
        // For index 1, previougun_state is still 0, so Update animates the one-step slide instead
        // of jumping.
        if (primaryselectedgun == 1)
        {
            currentgun = 1;
            saveguntransform.position = new Vector3(transform.position.x, transform.position.y - 8.6f, transform.position.z);
        }
        // For index 2 both indices become 2 and the object is set directly to y = -16.6, so no
        // slide is started.
        if (primaryselectedgun == 2)
        {
            currentgun = 2;
            previougun_state = 2;
            gameObject.transform.position = new Vector3(transform.position.x, -16.6f, transform.position.z);
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, saveguntransform1.transform.position, 8 * Time.deltaTime);
        }
        if (primaryselectedgun == 0)
        {
            currentgun = 0;
            previougun_state = 0;
            primaryselectedgun = 0;
        }

        // false shows the primary set. This is Gunnext's own Primary, separate from
        // GunSecondry.Primary.
        Primary = false;
        buttonslock = true;

    }
    public void nextbutton() {
        // Set before the scene change; being static, the value is still there when the Loading
        // scene runs.
        Loading.loadcomand = 0;
        SceneManager.LoadScene("Loading");
    }
    // Update is called once per frame
    void Update()
    {
        coin.text = PlayerPrefs.GetInt("coins").ToString();
        if (Primary == false)
        {
            primaryGuns.SetActive(true);
            secondryguns.SetActive(false);
            primaryPanel.SetActive(true);
            secondrypanel.SetActive(false);
        }
        if (Primary == true) {
            primaryGuns.SetActive(false);
            secondryguns.SetActive(true);
            primaryPanel.SetActive(false);
            secondrypanel.SetActive(true);
        }
        // The buttons stay locked until the exact equality holds; MoveTowards returns the target
        // once the remaining gap fits in one step, so the slide ends.
        if (currentgun > previougun_state)
        {
            buttonslock = false;
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, saveguntransform1.transform.position, 8 * Time.deltaTime);
            if (gameObject.transform.position == saveguntransform1.transform.position) {
                buttonslock = true;
                previougun_state = currentgun;
            
            }
        }
        if (currentgun < previougun_state)
        {
            
            buttonslock = false;
      
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, saveguntransform1.transform.position, 8 * Time.deltaTime);

            if (gameObject.transform.position == saveguntransform1.transform.position) {
                 
                buttonslock = true;
                previougun_state = currentgun;
            }
        }
        Debug.Log(currentgun);
        switch (currentgun)
        {
            case 0:
                gunname.text = "AK47";
                demage.fillAmount = 0.4f;
                firerate.fillAmount = 0.5f;
                clip.fillAmount = 1f;
                buy.SetActive(false);
                equiped.SetActive(true);
                price.text = string.Empty;

                break;
            case 1:
                gunname.text = "MP5";
                demage.fillAmount = 0.3f;
                firerate.fillAmount = 0.6f;
                clip.fillAmount = 1f;
                // Tiers: 0 or a missing key means only the AK47 is owned, 1 adds the MP5, and 2
                // adds the MP4. For example, tier 1 shows the MP5 as owned and the MP4 at 10000$.
                if (PlayerPrefs.GetInt("primarygun") <= 0)
                {
                    
                    buy.SetActive(true);
                    equiped.SetActive(false);
                    price.text = "7000$";
                }
                else {
                    price.text = string.Empty;
                    buy.SetActive(false);
                    equiped.SetActive(true);
                }
                break;
            case 2:
                gunname.text = "MP4";
                demage.fillAmount = 0.7f;
                firerate.fillAmount = 0.6f;
                clip.fillAmount = 1f;
                if (PlayerPrefs.GetInt("primarygun") <= 1)
                {
                    
                    buy.SetActive(true);
                    equiped.SetActive(false);
                    price.text = "10000$";
                }
                else
                {
                    price.text = string.Empty;
                    buy.SetActive(false);
                    equiped.SetActive(true);
                }
                break;

        }
    }
    /// <summary>
    /// Does nothing while a slide runs or at the last index, 2. Otherwise it raises the index and
    /// puts saveguntransform 8.6 units lower.
    /// </summary>
    public void next() {
        
        if (buttonslock == true)
        {
            if (currentgun < 2) { 
                
                    currentgun = currentgun + 1;
                    saveguntransform.position = new Vector3(transform.position.x, transform.position.y - 8.6f, transform.position.z);
                    Debug.Log(saveguntransform.position);
            }
           
        }
    }
    /// <summary>
    /// Mirror of next: blocked at index 0, and the saved slot goes 8.6 units higher.
    /// </summary>
    public void previous() {
        if (buttonslock == true)
        {


            if (currentgun > 0)
            {
                currentgun = currentgun - 1;
                    saveguntransform.position = new Vector3(transform.position.x, transform.position.y + 8.6f, transform.position.z);
               
            }
          
        }
           
        
    }
    /// <summary>
    /// primary and secondry flip the static Primary that Update reads; primarybutton is hidden
    /// while the primary set is showing.
    /// </summary>
    public void primary()
    {
        primarybutton.SetActive(false);
        Primary = false;
    }
    public void secondry()
    {
        primarybutton.SetActive(true);
        Primary = true;
    }
    public void gunequiped()
    {
        // Setting null first and then equippedtext makes the animation start over, even when
        // equippedtext is already assigned.
        equippedan.GetComponent<Animator>().runtimeAnimatorController = null;
        equippedan.GetComponent<Animator>().runtimeAnimatorController = equippedtext;
        // Any index from 0 to 2 is copied into primaryselectedgun; which of buy or equiped is
        // shown is decided in Update.
        switch (currentgun) {
            case 0:
                primaryselectedgun = 0;
                
               
                break;
            
            case 1:
                
                primaryselectedgun = 1;
                
                
                break;
            case 2:

                primaryselectedgun = 2;
                
                
                break;
        }
       
    }
    public void buygun()
    {
        // The AK47 at index 0 is free, so only indices 1 and 2 can be bought.
        switch (currentgun)
        {
            case 1:
                if (PlayerPrefs.GetInt("coins") >= 7000)
                {

                    // Tier 1 moves Update to the MP5's owned branch; 7000 is then deducted, so for
                    // example 9000 coins leave 2000. "firsttime" receives the same tier value.
                    PlayerPrefs.SetInt("primarygun", 1);
                    int coins = PlayerPrefs.GetInt("coins");
                    coins = coins - 7000;
                    PlayerPrefs.SetInt("coins", coins);
                    PlayerPrefs.SetInt("firsttime", 1);
                }
                else
                {
                    insuff.GetComponent<Animator>().runtimeAnimatorController = null;
                    insuff.GetComponent<Animator>().runtimeAnimatorController = insufficenttext;
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("coins") >= 10000)
                {

                    PlayerPrefs.SetInt("primarygun", 2);
                    int coins = PlayerPrefs.GetInt("coins");
                    coins = coins - 10000;
                    PlayerPrefs.SetInt("coins", coins);
                    PlayerPrefs.SetInt("firsttime", 2);

                }
                else
                {
                    // Too few coins leave every stored value unchanged and only replay the warning
                    // animation.
                    insuff.GetComponent<Animator>().runtimeAnimatorController = null;
                    insuff.GetComponent<Animator>().runtimeAnimatorController = insufficenttext;
                }
                break;

        }
    }
}
