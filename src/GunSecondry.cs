/*
 * Runs the secondary-weapon carousel: next and previous step an index between 0 and 2, and Update
 * slides this object toward saveguntransform1 at 8 units per second. The buttons unlock again only
 * once the object lands exactly on that target. Every frame Update also shows the coin balance and
 * uses the static Primary flag to pick which gun set and panel are visible. It then fills the
 * name, stat bars, price and buy or equiped objects for the current index. Ownership is stored as
 * a tier in the PlayerPrefs key "secondarygun"; buygun raises it, and gunequiped copies the index
 * into the static seconndryselectedgun.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GunSecondry : MonoBehaviour
{
   /// <summary>
   /// Static, so the equipped index survives scene loads; Start reads it to restore the carousel
   /// and gunequiped writes it.
   /// </summary>
   public static int seconndryselectedgun;
    public Transform saveguntransform;
    public GameObject saveguntransform1;
    public Text gunname;
    public Text price;
    public Text coin;
    /// <summary>
    /// currentgun is the index the player asked for and previougun_state the index the carousel
    /// last settled on; while they differ Update keeps sliding.
    /// </summary>
    int currentgun;
    int previougun_state;
    /// <summary>
    /// Gate for next and previous: false while a slide runs, so a second press cannot change the
    /// index mid-move.
    /// </summary>
    bool buttonslock;
    public static bool Secondry;
    public GameObject primarybutton;
    public GameObject primaryGuns;
    public GameObject secondryguns;
    public GameObject primaryPanel;
    public GameObject secondrypanel;
    public GameObject buy;
    public GameObject equiped;
    public static bool Primary;
    public RuntimeAnimatorController insufficenttext;

    public RuntimeAnimatorController equippedtext;
    public GameObject insuff;
    public GameObject equippedan;
    public Image demage;
    public Image firerate;
    public Image clip;
    void Start()
    {
       
        // Index 1 leaves previougun_state at its default 0, so the first Update sees 1 > 0 and
        // animates the slide instead of jumping.
        if (seconndryselectedgun == 1)
        {
            currentgun = 1;
            saveguntransform.position= new Vector3(transform.position.x, transform.position.y-8.6f, transform.position.z);
        }
        // Index 2 sets both indices to 2, so no slide is started; the object is placed directly at
        // y = -17.6.
        if (seconndryselectedgun == 2)
        {
            currentgun = 2;
            previougun_state = 2;
            gameObject.transform.position = new Vector3(transform.position.x, -17.6f, transform.position.z);
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, saveguntransform1.transform.position, 8 * Time.deltaTime);
        }
        if (seconndryselectedgun == 0)
        {
            currentgun = 0;
            previougun_state = 0;
            seconndryselectedgun = 0;
        }

        Secondry = true;
        buttonslock = true;

    }

    // Update is called once per frame
    void Update()
    {
       
        // PlayerPrefs.GetInt returns 0 when "coins" has never been stored.
        coin.text = PlayerPrefs.GetInt("coins").ToString();

        // This is GunSecondry's own static Primary, flipped by primary and secondry below; true
        // shows the secondary set and panel.
        if (Primary == false)
        {

            primaryGuns.SetActive(true);
            secondryguns.SetActive(false);
            primaryPanel.SetActive(true);
            secondrypanel.SetActive(false);
        }
        if (Primary == true)
        {
            primaryGuns.SetActive(false);
            secondryguns.SetActive(true);
            primaryPanel.SetActive(false);
            secondrypanel.SetActive(true);
        }
        // MoveTowards returns the target itself once the gap is within one step, so the exact ==
        // test is eventually met. For example, an 8.6-unit gap at 8 units per second closes in
        // about 1.08 s; then the index is recorded and the buttons unlock.
        if (currentgun > previougun_state)
        {
            buttonslock = false;
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, saveguntransform1.transform.position, 8 * Time.deltaTime);
            if (gameObject.transform.position == saveguntransform1.transform.position)
            {
                buttonslock = true;
                previougun_state = currentgun;

            }
        }
        if (currentgun < previougun_state)
        {

            buttonslock = false;

            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, saveguntransform1.transform.position, 8 * Time.deltaTime);

            if (gameObject.transform.position == saveguntransform1.transform.position)
            {

                buttonslock = true;
                previougun_state = currentgun;
            }
        }
        switch (currentgun)
        {
            case 0:
                gunname.text = "M1911";
                demage.fillAmount = 0.4f;
                firerate.fillAmount = 0.2f;
                clip.fillAmount = 0.3f;

                buy.SetActive(false);
                equiped.SetActive(true);
                price.text = string.Empty;

                break;
            case 1:
                gunname.text = "Shot Gun";
                demage.fillAmount = 0.6f;
                firerate.fillAmount = 0.1f;
                clip.fillAmount = 0.2f;
                // A tier of 0, or no key at all, means the Shot Gun is not owned, so the price and
                // buy object are shown.
                if (PlayerPrefs.GetInt("secondarygun") <= 0)
                {
                    price.text = "5000$";
                    
                    buy.SetActive(true);
                    equiped.SetActive(false);
                }
                else
                {
                    price.text = string.Empty;
                    buy.SetActive(false);
                    equiped.SetActive(true);
                }
                break;
            case 2:
                gunname.text = "Sniper";
                demage.fillAmount = 1f;
                firerate.fillAmount = 0.1f;
                clip.fillAmount = 0.2f;
                // The Sniper needs tier 2. With tier 1 the Shot Gun counts as owned, but this case
                // still shows 12000$.
                if (PlayerPrefs.GetInt("secondarygun") <= 1)
                {
                    price.text = "12000$";
                    
                    buy.SetActive(true);
                    equiped.SetActive(false);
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
    public void next()
    {

        if (buttonslock == true)
        {
            Debug.Log(currentgun);
            if (currentgun < 2)
            {

                currentgun = currentgun + 1;
                // The new slot is 8.6 units below this object's current position; previous uses
                // +8.6 for the other direction.
                saveguntransform.position = new Vector3(transform.position.x, transform.position.y - 8.6f, transform.position.z);
                Debug.Log(saveguntransform.position);
            }

        }
    }
    public void previous()
    {
        if (buttonslock == true)
        {
            if (currentgun > 0)
            {
                currentgun = currentgun - 1;
                saveguntransform.position = new Vector3(transform.position.x, transform.position.y + 8.6f, transform.position.z);
            }
          
        }
    }
    public void primary() {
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
        // Clearing the controller before reassigning it restarts the Animator, so the equipped
        // animation replays on every press.
        equippedan.GetComponent<Animator>().runtimeAnimatorController = null;
        equippedan.GetComponent<Animator>().runtimeAnimatorController = equippedtext;
        // Only the index is stored here; Update decides whether buy or equiped is shown for it.
        switch (currentgun)
        {
            case 0:
                seconndryselectedgun = 0;


                break;

            case 1:

                seconndryselectedgun = 1;


                break;
            case 2:

                seconndryselectedgun = 2;


                break;
        }

    }
    public void nextbutton()
    {
        // loadcomand is static, so the value set here is still there after the scene switch.
        Loading.loadcomand = 0;
        SceneManager.LoadScene("Loading");
    }
    public void buygun()
    {
        // Index 0 has no case because the M1911 is free; Update never shows a buy object for it.
        switch (currentgun)
        {
            case 1:
                if (PlayerPrefs.GetInt("coins") >= 5000)
                {

                    // Writing tier 1 is what moves Update to the owned branch. The price is then
                    // deducted separately, so for example 6000 coins leave 1000.
                    PlayerPrefs.SetInt("secondarygun", 1);
                    int coins = PlayerPrefs.GetInt("coins");
                    coins = coins - 5000;
                    PlayerPrefs.SetInt("coins", coins);
                    PlayerPrefs.SetInt("firsttime", 1);
                    
                }
                else {
                    // On failure no stored value changes; only the insufficient-funds animation is
                    // restarted.
                    insuff.GetComponent<Animator>().runtimeAnimatorController = null;
                    insuff.GetComponent<Animator>().runtimeAnimatorController = insufficenttext;
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("coins") >= 12000)
                {

                    PlayerPrefs.SetInt("secondarygun", 2);
                    int coins = PlayerPrefs.GetInt("coins");
                    coins = coins - 12000;
                    PlayerPrefs.SetInt("coins", coins);
                    PlayerPrefs.SetInt("firsttime", 2);

                }
                else
                {
                    insuff.GetComponent<Animator>().runtimeAnimatorController = null;
                    insuff.GetComponent<Animator>().runtimeAnimatorController = insufficenttext;
                }
                break;

        }
    }
}
