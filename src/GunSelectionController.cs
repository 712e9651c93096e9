/*
 * Drives the item shop: Update shows the coin balance every frame. gernaid and health swap the gun
 * selection panel for the shared item panel with the matching model, name and add button, and
 * backbuttonGernaid returns to the gun panel. Each purchase deducts coins in PlayerPrefs, adds one
 * to a stored counter and plays either the success or the insufficient-funds animation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GunSelectionController : MonoBehaviour
{
    
    public GameObject gunselectionPanel;
    public GameObject gernaidaddbutton;
    public GameObject gerhealthpanel;
    public GameObject healthaddbutton;
    public GameObject gernaidmodel;
    public GameObject healthmodel;
    public GameObject healthname;
    public GameObject gernaidname;
    public Text coinsammount;
    public GameObject insuff;
    public GameObject equippedan;
    public GameObject insuff1;
    public GameObject equippedan1;
    public RuntimeAnimatorController insufficenttext;

    public RuntimeAnimatorController equippedtext;
    void Start() {
       
    }
    private void Update()
    {
        coinsammount.text = PlayerPrefs.GetInt("coins").ToString();
    }
    /// <summary>
    /// gernaid and health differ only in which of the paired model, name and add-button objects is
    /// on; gerhealthpanel is shared by both.
    /// </summary>
    public void gernaid()
    {
        gernaidmodel.SetActive(true);
        healthmodel.SetActive(false);
        gunselectionPanel.SetActive(false);
        gernaidaddbutton.SetActive(true);
        healthaddbutton.SetActive(false);
        gerhealthpanel.SetActive(true);
        healthname.SetActive(false);
        gernaidname.SetActive(true);
    }
   
    public void health()
    {
        gernaidmodel.SetActive(false);
        healthmodel.SetActive(true);
        gunselectionPanel.SetActive(false);
        healthaddbutton.SetActive(true);
        gernaidaddbutton.SetActive(false);
        gerhealthpanel.SetActive(true);
        healthname.SetActive(true);
        gernaidname.SetActive(false);
    }
    public void backbuttonGernaid()
    {
        // Clears the controllers on insuff1 and equippedan1; the buy methods below drive insuff
        // and equippedan instead.
        insuff1.GetComponent<Animator>().runtimeAnimatorController = null;
        equippedan1.GetComponent<Animator>().runtimeAnimatorController = null;

        // The name objects are left as they are, because gernaid and health set them again on the
        // next open.
        gernaidmodel.SetActive(false);
        healthmodel.SetActive(false);
        gunselectionPanel.SetActive(true);
        healthaddbutton.SetActive(false);
        gerhealthpanel.SetActive(false);
        gernaidaddbutton.SetActive(false);
    }
    public void back() {
        SceneManager.LoadScene("Levels");
    }
    public void buy_gernaid() {
        // A gernaid costs 5000; with exactly 5000 coins the purchase succeeds and leaves 0.
        // Repeated purchases stack in "gerNum".
        if (PlayerPrefs.GetInt("coins") >= 5000)
        {
            int numofgernaids = PlayerPrefs.GetInt("gerNum");
            numofgernaids = numofgernaids + 1;
            PlayerPrefs.SetInt("gerNum", numofgernaids);
            int coins = PlayerPrefs.GetInt("coins");
            coins = coins - 5000;
            PlayerPrefs.SetInt("coins", coins);
            // Nulling and then reassigning the controller restarts the success animation on each
            // purchase.
            equippedan.GetComponent<Animator>().runtimeAnimatorController = null;
            equippedan.GetComponent<Animator>().runtimeAnimatorController = equippedtext;
        }
        else
        {
            insuff.GetComponent<Animator>().runtimeAnimatorController = null;
            insuff.GetComponent<Animator>().runtimeAnimatorController = insufficenttext;
        }
    }
    public void buy_health()
    {
        // A health kit costs 20000 and adds one to "healNum".
        if (PlayerPrefs.GetInt("coins") >= 20000)
        {
            int numofhealthkits = PlayerPrefs.GetInt("healNum");
            numofhealthkits = numofhealthkits + 1;
            PlayerPrefs.SetInt("healNum", numofhealthkits);
            int coins = PlayerPrefs.GetInt("coins");
            coins = coins - 20000;
            PlayerPrefs.SetInt("coins", coins);
            equippedan.GetComponent<Animator>().runtimeAnimatorController = null;
            equippedan.GetComponent<Animator>().runtimeAnimatorController = equippedtext;
        }
        else
        {
            // A failed purchase changes no stored value; it only replays the insufficient-funds
            // animation.
            insuff.GetComponent<Animator>().runtimeAnimatorController = null;
            insuff.GetComponent<Animator>().runtimeAnimatorController = insufficenttext;
        }
    }
}
