/*
 * Runs one level scene of a shooter. Awake reads the level index in l, resets the shared static
 * counters and sets that level's hint, health kit text and enemy count. Each frame, Update
 * refreshes the HUD and starts the death flow when the static death flag is raised. It also
 * switches on extra enemy groups as deathcounts climbs, and once the kill target is met it saves
 * progress, counts shots and awards coins. The pause flag drives Time.timeScale, so the scene
 * starts frozen until Letsplay clears it. Public methods handle pausing, healing and scene
 * changes, and coroutines show the result panels after a two second delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class LevelControll : MonoBehaviour
{
	/// <summary>
	/// Level index, 0 to 9, that picks the case in Awake, healthgain and Update. It is static, so
	/// it keeps its value across scene loads and is not reset here. Any other value matches no
	/// case, so no hint or kill target is set and the level never completes.
	/// </summary>
	public static int l;
	/// <summary>
	/// total is the coin award; levelcompletecheck is the saved progress at scene start;
	/// hitheadtextng is the headshot count already shown; healNumcheck is the stored healNum at
	/// scene start.
	/// </summary>
	int total, levelcompletecheck, hitheadtextng, healNumcheck;
	/// <summary>
	/// These are static so they can be read and written without a reference to this component.
	/// Statics keep their values across scene loads, so Awake zeroes each of them, except
	/// enemy_remainingcount, which it sets per level.
	/// </summary>
	public static int deathcounts, enemy_remainingcount, headshoots, headshootPoints;
	/// <summary>
	/// Shots counted at level end from the two bullet statics, then compared against 50 to pick the
	/// coin bonus.
	/// </summary>
	public int totallbulletsfired;
	/// <summary>
	/// Seconds of scaled game time. Time.deltaTime is 0 while timeScale is 0, so paused time is not
	/// counted.
	/// </summary>
	public float timecounter;
	public static int bulletsleftInInventry, bulletsLeftInMagzine, headshotcounter;
	/// <summary>
	/// death starts the death flow in Update and is cleared by deathdelay. success lets
	/// successdelay run once. lev6_open_enem is raised on level 5 at two kills.
	/// </summary>
	public static bool death, success,lev6_open_enem;
	/// <summary>
	/// pause is mapped to Time.timeScale at the end of each Update and starts true, so the level
	/// stays frozen until Letsplay. timecontroler stops the timer once the level is won.
	/// </summary>
	bool pause, timecontroler;
	/// <summary>
	/// One-shot guards. missionCF lets the win block run once. missionCF1 lets one interstitial
	/// show, either after death or after the stats panel, not both.
	/// </summary>
	bool missionCF, missionCF1;
	public Text Numberofbulletsfired, enemykilled, time, Headshootstext, totalpoints, enemy_remaining, gernaid_remaing, health_remaining, hint;
	public GameObject pausepanel, Deathpanel, Succespanel, descriptionPanel, cf2Panel,afterstatspanel,healthbutton,headshootimage,gernaidbutton;
	public GameObject[] Levels;
	/// <summary>
	/// Kits used in this level, compared in healthgain with healNumcheck plus the level's bonus
	/// kits.
	/// </summary>
	public int healthgaincounter;
	/// <summary>
	/// Enemy group objects that Update switches on per level, some at once and some at a set kill
	/// count. Nothing here switches them off.
	/// </summary>
	public GameObject L1W2, L2W2, L2W3, L3W2, L3W3, L4W2, L4W3, L5W2, L5W3, L6W2, L6W3, L7W2, L7W3, L8W2, L8W3, L8W4, L9W2, L9W3, L9W4, L9W5;
	/// <summary>
	/// Animator controllers swapped in to play the panel, stats, headshot and low-health
	/// animations.
	/// </summary>
	public RuntimeAnimatorController descripptionpanleft, statanim, headshootanim, healthbuttonanim;
	/// <summary>
	/// Lets manon activate L6W3 only from the first coroutine started on level 6.
	/// </summary>
	bool manonn = true;
	public Image health;
	/// <summary>
	/// Saved coin total plus the award, written back to PlayerPrefs.
	/// </summary>
	int addcoin;
	public GameObject thankyou;

	/// <summary>
	/// Runs once on scene load, before any Update, so every shared counter is back to its starting
	/// value before play begins.
	/// </summary>
	void Awake()
	{
		manonn = true;
		lev6_open_enem = false;
		// Clears any banners still up from the previous scene.
		admob.Admob.Instance().removeNativeBanner("exlarge");
		admob.Admob.Instance().removeBanner("defaultBanner");
		// Snapshots taken now, so changes to healNum during the level are measured against its
		// starting value.
		levelcompletecheck = PlayerPrefs.GetInt("levelcompleted");
		healNumcheck = PlayerPrefs.GetInt("healNum");
		Destroy (GameObject.Find ("SOunds"));
		timecontroler = false;
		missionCF = true;
		missionCF1 = true;

		headshootPoints = 0;
		healthgaincounter = 0;
		total = 0;
		headshoots = 0;
		death = false;
		// Starting paused freezes time from the first Update until Letsplay is called.
		pause = true;
		// Starts true so that successdelay's one-shot check passes the first time.
		success = true;
		timecounter = 0;
		deathcounts = 0;
		totallbulletsfired = 0;
		bulletsleftInInventry = 0;
		bulletsLeftInMagzine = 0;
		headshotcounter = 0;
		hitheadtextng = 0;

		// For each level this sets the kits shown, the hint and the kill target. Kits shown are
		// the stored healNum plus the level's bonus: 1 for levels 0 to 2, 2 for levels 3 and 4, 3
		// for level 5, and 4 for levels 6 to 9. For example, healNum 2 on level 6 shows x6.
		switch (l){
		case 0:
			health_remaining.text = "x" + (PlayerPrefs.GetInt("healNum") + 1);
			hint.text = "First crouch than reload to avoid demage while reloading";
			enemy_remainingcount = 2;
			break;
		case 1:
			health_remaining.text = "x" + (PlayerPrefs.GetInt("healNum")+1);
			hint.text = "Hiding behind an object can help you from getting bullet demage";
			enemy_remainingcount = 3;
			break;
		case 2:
			health_remaining.text = "x" + (PlayerPrefs.GetInt("healNum") + 1);
			hint.text = "Hiding behind an object can help you from getting bullet demage";
			enemy_remainingcount = 3;
			break;
		case 3:
			health_remaining.text = "x" + (PlayerPrefs.GetInt("healNum") + 2);
			hint.text = "Purchase MP4 if not purchased to get more fire rate and kill enemy more effeciently";
			enemy_remainingcount = 4;
			break;
		case 4:
			health_remaining.text = "x" + (PlayerPrefs.GetInt("healNum") + 2);
			hint.text = "Purchase MP4 if not purchased to get more fire rate and kill enemy more effeciently";
			enemy_remainingcount = 6;
			break;
		case 5:
			health_remaining.text = "x" + (PlayerPrefs.GetInt("healNum") + 3);
			hint.text = "Purchase MP4 if not purchased to get more fire rate and kill enemy more effeciently";
			enemy_remainingcount = 4;
			break;
		case 6:
			health_remaining.text = "x" + (PlayerPrefs.GetInt("healNum") + 4);
			hint.text = "Purchase MP4 if not purchased to get more fire rate and kill enemy more effeciently";
			enemy_remainingcount = 5;
			break;
		case 7:
			health_remaining.text = "x" + (PlayerPrefs.GetInt("healNum") + 4);
			hint.text = "Purchase Sniper if not purchased as secondry weapon to kill enemy in one shoot";
			enemy_remainingcount = 7;
			break;
		case 8:
			health_remaining.text = "x" + (PlayerPrefs.GetInt("healNum") + 4);
			hint.text = "Purchase Sniper if not purchased as secondry weapon to kill enemy in one shoot";
			enemy_remainingcount = 7;
			break;
		case 9:
			health_remaining.text = "x" + (PlayerPrefs.GetInt("healNum") + 4);
			hint.text = "Purchase Sniper if not purchased as secondry weapon to kill enemy in one shoot";
			enemy_remainingcount = 11;
			break;

		}
	}

	/// <summary>
	/// Plays the stats animation on the success panel, then afterstatdelay shows the follow-up
	/// panel two seconds later.
	/// </summary>
	public void conti(){
		Succespanel.GetComponent<Animator> ().runtimeAnimatorController = statanim;		
		StartCoroutine(afterstatdelay());

	}
	/// <summary>
	/// Each restart method clears banners, unpauses audio and loads one fixed scene by name.
	/// LoadScene completes on the next frame, so hiding pausepanel after it still acts on this
	/// scene.
	/// </summary>
	public void restart1()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().removeNativeBanner("Large");
		AudioListener.pause = false;
		SceneManager.LoadScene("03");
		pausepanel.SetActive (false);
	}
	public void restart2()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().removeNativeBanner("Large");
		AudioListener.pause = false;
		SceneManager.LoadScene("02");
		pausepanel.SetActive (false);
	}

	/// <summary>
	/// restart01 to restart07 load the scenes w2 to w8 in order and otherwise match restart1.
	/// </summary>
	public void restart01()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().removeNativeBanner("Large");
		AudioListener.pause = false;
		SceneManager.LoadScene("w2");
		pausepanel.SetActive (false);
	}

	public void restart02()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().removeNativeBanner("Large");
		AudioListener.pause = false;
		SceneManager.LoadScene("w3");
		pausepanel.SetActive (false);
	}

	public void restart03()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().removeNativeBanner("Large");
		AudioListener.pause = false;
		SceneManager.LoadScene("w4");
		pausepanel.SetActive (false);
	}

	public void restart04()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().removeNativeBanner("Large");
		AudioListener.pause = false;
		SceneManager.LoadScene("w5");
		pausepanel.SetActive (false);
	}

	public void restart05()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().removeNativeBanner("Large");
		AudioListener.pause = false;
		SceneManager.LoadScene("w6");
		pausepanel.SetActive (false);
	}

	public void restart06()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().removeNativeBanner("Large");
		AudioListener.pause = false;
		SceneManager.LoadScene("w7");
		pausepanel.SetActive (false);
	}


	public void restart07()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().removeNativeBanner("Large");
		AudioListener.pause = false;
		SceneManager.LoadScene("w8");
		pausepanel.SetActive (false);
	}

	/// <summary>
	/// When the ads preference is 0, every call shows a banner and then the first interstitial that
	/// is ready. It tries Unity Advertisements, then Heyzap, AppLovin and AdMob, with StartApp as
	/// the fallback. This runs even when the game is already paused.
	/// </summary>
	public void paused()
	{
		if (PlayerPrefs.GetInt ("ads") == 0) {
			admob.Admob.Instance ().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			} else if (Heyzap.HZInterstitialAd.IsAvailable ()) {
				Heyzap.HZInterstitialAd.show ();
			} else if (AppLovin.HasPreloadedInterstitial ()) {
				AppLovin.ShowInterstitial ();
				// After an interstitial is shown, the networks that need it queue the next one so
				// a later call can use it.
				AppLovin.PreloadInterstitial ();
			} else if (admob.Admob.Instance ().isInterstitialReady ()) {
				admob.Admob.Instance ().showInterstitial ();
				admob.Admob.Instance ().loadInterstitial ();
			} else {
				StartApp.StartAppWrapper.showAd ();
				StartApp.StartAppWrapper.loadAd ();
			
			}
		}

		// Only an unpaused game is paused, so repeated calls leave the state alone. Setting pause
		// makes the next Update set timeScale to 0.
		if (pause == false) {
			pause = true;
			AudioListener.pause = true;
			pausepanel.SetActive (true);
		} 
	}
	/// <summary>
	/// Starts play. Clearing pause lets the next Update set timeScale to 1, and the description
	/// panel's animator is swapped to descripptionpanleft.
	/// </summary>
	public void Letsplay()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().removeNativeBanner("Large");
		AudioListener.pause = false;
		pause = false;
		descriptionPanel.GetComponent<Animator> ().runtimeAnimatorController = descripptionpanleft;
	}
	/// <summary>
	/// Undoes paused. Banners are removed on every call, but the state only changes when the game
	/// is paused.
	/// </summary>
	public void notpaused()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().removeNativeBanner("Large");
		if (pause == true) {
			AudioListener.pause = false;
			pause = false;
			pausepanel.SetActive (false);
		} 
	}
	/// <summary>
	/// home and next both load the Loading scene and differ only in Loading.loadcomand, which is 2
	/// here and 1 in next. The static is set in the same frame, before the scene load completes.
	/// </summary>
	public void home()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().removeNativeBanner("Large");
		AudioListener.pause = false;
		SceneManager.LoadScene("Loading");
		Loading.loadcomand = 2;
	}
	public void next()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().removeNativeBanner("Large");
		AudioListener.pause = false;
		SceneManager.LoadScene("Loading");
		Loading.loadcomand = 1;
	}
	/// <summary>
	/// Spends one kit, adds 0.4 to the health bar, and updates the kit count shown and saved. A
	/// call with a full bar changes nothing. Because fillAmount is clamped to 1, a bar above 0.6 is
	/// filled to exactly 1, which blocks the next call until health drops. Levels 0 to 2 give one
	/// bonus kit, and later levels give more.
	/// </summary>
	public void healthgain(){
		switch (l) {
		case 0:
			int x;
			// With healNumcheck 2, the first use sets the counter to 1 and saves 2, and the second
			// saves 1. The third use brings the counter to 3, saves 0 and hides the button. With
			// healNumcheck 0, the first use hides it at once.
			if (healthgaincounter <= (healNumcheck + 1) && health.fillAmount != 1) {
				healthgaincounter++;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			// The first use is the bonus kit. Each use after it is taken off the healNum stored at
			// the level's start, so spent kits stay spent after the level.
			if (healthgaincounter <= healNumcheck && healthgaincounter > 0) {
				x = (healNumcheck + 1 - healthgaincounter);
				PlayerPrefs.SetInt ("healNum", x);
				health_remaining.text = "x" + x;
			}
			if (healthgaincounter >= (healNumcheck + 1)) {
				PlayerPrefs.SetInt ("healNum", 0);
				health_remaining.text = "x0";
				healthbutton.SetActive (false);
			}
			break;
		// Levels 1 and 2 follow the same rules as level 0.
		case 1:
			if (healthgaincounter <= (healNumcheck + 1) && health.fillAmount != 1) {
				healthgaincounter++;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			if (healthgaincounter <= healNumcheck && healthgaincounter > 0) {
				x = (healNumcheck + 1 - healthgaincounter);
				PlayerPrefs.SetInt ("healNum", x);
				health_remaining.text = "x" + x;
			}
			if (healthgaincounter >= (healNumcheck + 1)) {
				PlayerPrefs.SetInt ("healNum", 0);
				health_remaining.text = "x0";
				healthbutton.SetActive (false);
			}
			break;
		case 2:
			if (healthgaincounter <= (healNumcheck + 1) && health.fillAmount != 1) {
				healthgaincounter++;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			if (healthgaincounter <= healNumcheck && healthgaincounter > 0) {
				x = (healNumcheck + 1 - healthgaincounter);
				PlayerPrefs.SetInt ("healNum", x);
				health_remaining.text = "x" + x;
			}
			if (healthgaincounter >= (healNumcheck + 1)) {
				PlayerPrefs.SetInt ("healNum", 0);
				health_remaining.text = "x0";
				healthbutton.SetActive (false);
			}
			break;
		case 3:
			// Levels 3 and up spend one kit a call, the bonus kits first, and show the kits left.
			// For example, with healNum 1 on level 3, the first use shows 1 + 2 - 1 = 2. The last
			// block also serves every use after the bonus kits and saves the stored kits left.
			if (healthgaincounter == 0 && health.fillAmount != 1) {
				// The bonus use reads the live healNum and saves nothing, so the stored count
				// stays as it was at the start.
				healthgaincounter++;
				x = PlayerPrefs.GetInt ("healNum")+2 - healthgaincounter;
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			else if (healthgaincounter >= 1 && health.fillAmount != 1) {
				healthgaincounter++;
				x = (healNumcheck+2) -healthgaincounter;
				PlayerPrefs.SetInt ("healNum", x);
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			// The button is hidden once the counter reaches the stored kits plus the level's bonus.
			if (healthgaincounter >= (healNumcheck +2)) {
				PlayerPrefs.SetInt ("healNum", 0);
				health_remaining.text = "x0";
				healthbutton.SetActive (false);
			}
			break;
		case 4:
			// Level 4 follows the same rules as level 3.
			if (healthgaincounter == 0 && health.fillAmount != 1) {
				healthgaincounter++;
				x = PlayerPrefs.GetInt ("healNum")+2 - healthgaincounter;
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			else if (healthgaincounter >= 1 && health.fillAmount != 1) {
				healthgaincounter++;
				x = (healNumcheck+2) -healthgaincounter;
				PlayerPrefs.SetInt ("healNum", x);
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			if (healthgaincounter >= (healNumcheck +2)) {
				PlayerPrefs.SetInt ("healNum", 0);
				health_remaining.text = "x0";
				healthbutton.SetActive (false);
			}
			break;
		case 5:
			// Level 5 has three bonus kits. The first two uses only update the count shown, and
			// saving starts with the third. With healNum 1, the uses show 3 and 2, then save 1 and
			// 0, and the fourth use hides the button.
			if (healthgaincounter == 0 && health.fillAmount != 1) {
				healthgaincounter++;
				x = PlayerPrefs.GetInt ("healNum")+3 - healthgaincounter;
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			else if (healthgaincounter == 1 && health.fillAmount != 1) {
				healthgaincounter++;
				x = (PlayerPrefs.GetInt ("healNum")+3) -healthgaincounter;
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			else if (healthgaincounter >= 2 && health.fillAmount != 1) {
				healthgaincounter++;
				x = (healNumcheck+3) -healthgaincounter;
				PlayerPrefs.SetInt ("healNum", x);
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			if (healthgaincounter >= (healNumcheck +3)) {
				PlayerPrefs.SetInt ("healNum", 0);
				health_remaining.text = "x0";
				healthbutton.SetActive (false);
			}
			break;
		case 6:
			// Levels 6 to 9 have four bonus kits: three uses that save nothing, then saved counts
			// from the fourth use on. The button hides once the counter reaches healNumcheck plus
			// 4. With healNum 0, the uses show 3, 2 and 1, and the fourth use saves 0 and hides
			// the button.
			if (healthgaincounter == 0 && health.fillAmount != 1) {
				healthgaincounter++;
				x = PlayerPrefs.GetInt ("healNum")+4 - healthgaincounter;
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			else if (healthgaincounter == 1 && health.fillAmount != 1) {
				healthgaincounter++;
				x = (PlayerPrefs.GetInt ("healNum")+4) -healthgaincounter;
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			else if (healthgaincounter == 2 && health.fillAmount != 1) {
				healthgaincounter++;
				x = (PlayerPrefs.GetInt ("healNum")+4) -healthgaincounter;
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			else if (healthgaincounter >= 3 && health.fillAmount != 1) {
				healthgaincounter++;
				x = (healNumcheck+4) -healthgaincounter;
				PlayerPrefs.SetInt ("healNum", x);
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			if (healthgaincounter >= (healNumcheck +4)) {
				PlayerPrefs.SetInt ("healNum", 0);
				health_remaining.text = "x0";
				healthbutton.SetActive (false);
			}
			break;

		case 7:
			// Levels 7, 8 and 9 follow the same rules as level 6.
			if (healthgaincounter == 0 && health.fillAmount != 1) {
				healthgaincounter++;
				x = PlayerPrefs.GetInt ("healNum")+4 - healthgaincounter;
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			else if (healthgaincounter == 1 && health.fillAmount != 1) {
				healthgaincounter++;
				x = (PlayerPrefs.GetInt ("healNum")+4) -healthgaincounter;
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			else if (healthgaincounter == 2 && health.fillAmount != 1) {
				healthgaincounter++;
				x = (PlayerPrefs.GetInt ("healNum")+4) -healthgaincounter;
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			else if (healthgaincounter >= 3 && health.fillAmount != 1) {
				healthgaincounter++;
				x = (healNumcheck+4) -healthgaincounter;
				PlayerPrefs.SetInt ("healNum", x);
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			if (healthgaincounter >= (healNumcheck +4)) {
				PlayerPrefs.SetInt ("healNum", 0);
				health_remaining.text = "x0";
				healthbutton.SetActive (false);
			}
			break;
		case 8:
			if (healthgaincounter == 0 && health.fillAmount != 1) {
				healthgaincounter++;
				x = PlayerPrefs.GetInt ("healNum")+4 - healthgaincounter;
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			else if (healthgaincounter == 1 && health.fillAmount != 1) {
				healthgaincounter++;
				x = (PlayerPrefs.GetInt ("healNum")+4) -healthgaincounter;
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			else if (healthgaincounter == 2 && health.fillAmount != 1) {
				healthgaincounter++;
				x = (PlayerPrefs.GetInt ("healNum")+4) -healthgaincounter;
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			else if (healthgaincounter >= 3 && health.fillAmount != 1) {
				healthgaincounter++;
				x = (healNumcheck+4) -healthgaincounter;
				PlayerPrefs.SetInt ("healNum", x);
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			if (healthgaincounter >= (healNumcheck +4)) {
				PlayerPrefs.SetInt ("healNum", 0);
				health_remaining.text = "x0";
				healthbutton.SetActive (false);
			}
			break;
		case 9:
			if (healthgaincounter == 0 && health.fillAmount != 1) {
				healthgaincounter++;
				x = PlayerPrefs.GetInt ("healNum")+4 - healthgaincounter;
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			else if (healthgaincounter == 1 && health.fillAmount != 1) {
				healthgaincounter++;
				x = (PlayerPrefs.GetInt ("healNum")+4) -healthgaincounter;
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			else if (healthgaincounter == 2 && health.fillAmount != 1) {
				healthgaincounter++;
				x = (PlayerPrefs.GetInt ("healNum")+4) -healthgaincounter;
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			else if (healthgaincounter >= 3 && health.fillAmount != 1) {
				healthgaincounter++;
				x = (healNumcheck+4) -healthgaincounter;
				PlayerPrefs.SetInt ("healNum", x);
				health_remaining.text = "x" + x;
				health.fillAmount = health.fillAmount + 0.4f;
			}
			if (healthgaincounter >= (healNumcheck +4)) {
				PlayerPrefs.SetInt ("healNum", 0);
				health_remaining.text = "x0";
				healthbutton.SetActive (false);
			}
			break;
		}
	}
	/// <summary>
	/// Runs every frame even while timeScale is 0, so the HUD, ad and win checks still run during a
	/// pause. Only the timer and waits based on scaled time stop.
	/// </summary>
	void Update()
	{
		enemy_remaining.text = "Enemies Remaining :" + enemy_remainingcount;
		// The grenade count is read from PlayerPrefs every frame. The button is hidden at zero and
		// is not shown again here.
		gernaid_remaing.text = "x" +  PlayerPrefs.GetInt ("gerNum");
		if (PlayerPrefs.GetInt ("gerNum") == 0) {
			gernaidbutton.SetActive (false);
		}
		// At exactly 0.4 neither branch runs, so the controller stays as it was. Below 0.4 the
		// low-health animation plays, and above it the controller is removed.
		if (health.fillAmount > 0.4) {
			healthbutton.GetComponent<Animator> ().runtimeAnimatorController = null;
		}
		if (health.fillAmount < 0.4) {
			healthbutton.GetComponent<Animator> ().runtimeAnimatorController = healthbuttonanim;
		}
		// Any rise in headshoots since the last frame replays the headshot image: toggling it off
		// and on restarts its animator. The shown count then catches up, so two headshots in one
		// frame play the image once.
		if (hitheadtextng < headshoots) {
			headshootimage.SetActive (false);
			headshootimage.SetActive (true);
			headshootimage.GetComponent<Animator> ().runtimeAnimatorController = headshootanim;
			hitheadtextng = headshoots;
		}
		// The timer stops once the win block sets timecontroler.
		if (timecontroler == false) {
			timecounter += Time.deltaTime;
		}

		// StartCoroutine runs deathdelay up to its first yield at once, and deathdelay clears
		// death before that yield. So only one death coroutine starts, while the ad block below
		// still runs in this frame.
		if (death == true) {
			AudioListener.pause = true;
			StartCoroutine (deathdelay ());
		
			// Death tries Heyzap before Unity Advertisements, unlike paused and afterstatdelay.
			// missionCF1 allows one such interstitial per scene load, shared with afterstatdelay.
			if (PlayerPrefs.GetInt ("ads") == 0 && missionCF1 == true) {
				missionCF1 = false;
				admob.Admob.Instance ().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
				if (Heyzap.HZInterstitialAd.IsAvailable ()) {
					Heyzap.HZInterstitialAd.show ();
				} else if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else if (AppLovin.HasPreloadedInterstitial ()) {
					AppLovin.ShowInterstitial ();
					AppLovin.PreloadInterstitial ();
				} else if (admob.Admob.Instance ().isInterstitialReady ()) {
					admob.Admob.Instance ().showInterstitial ();
					admob.Admob.Instance ().loadInterstitial ();
				} else {
					StartApp.StartAppWrapper.showAd ();
					StartApp.StartAppWrapper.loadAd ();

				}
			}
		}
		// For each level, the win block runs once, when deathcounts equals the target: 2, 3, 3, 4,
		// 6, 4, 5, 7, 7 and 11 for levels 0 to 9. It saves progress, stops the timer, fills in the
		// stats texts, adds the award to the saved coins and starts successdelay. Some levels also
		// switch on extra enemy groups as kills reach set counts.
		switch (l) {
		case 0:
			if (deathcounts == 2 && missionCF == true) {
				missionCF = false;
				// Progress is raised to l + 1 only if the value read in Awake was at most l.
				// Replaying an earlier level therefore leaves higher saved progress alone.
				if (levelcompletecheck <= l) {
					PlayerPrefs.SetInt ("levelcompleted", 1);
				}
				timecontroler = true;
				enemykilled.text = "" + deathcounts;

				// The custom format rounds to whole seconds, so 83.6 prints as 84Sec.
				time.text = "" + timecounter.ToString ("####") + "Sec";

				Headshootstext.text = "" + headshoots;
				// Shots fired are counted down from 10000 in the inventory and 30 in the magazine.
				// If the inventory still reads 10000, only the magazine is counted. For example,
				// inventory 9970 and magazine 12 give 30 + 18 = 48, which earns the 50 bonus.
				if (bulletsleftInInventry == 10000) {
					totallbulletsfired = 30 - bulletsLeftInMagzine;
					Numberofbulletsfired.text = "" + (30 - bulletsLeftInMagzine);
				} else {
					totallbulletsfired = (10000 - bulletsleftInInventry) + (30 - bulletsLeftInMagzine);
				}
				// Under 50 shots earn a 50 bonus, 50 or more earn 30. The award is level base +
				// headshootPoints + bonus, added straight to saved coins. For example, 400 + 100 +
				// 50 gives 550.
				if (totallbulletsfired < 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 400 + headshootPoints + 50;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}

				if (totallbulletsfired >= 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 400 + headshootPoints + 30;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}
				AudioListener.pause = true;
				StartCoroutine (successdelay ());
			}
			break;
		case 1:
			// Level 1 switches on L1W2 from the first frame. Repeating the call every frame has no
			// further effect.
			L1W2.SetActive (true);
			if (deathcounts == 3 && missionCF == true) {
				missionCF = false;
				if (levelcompletecheck <= l) {
					PlayerPrefs.SetInt ("levelcompleted", 2);
				}
				timecontroler = true;

				enemykilled.text = "" + deathcounts;

				time.text = "" + timecounter.ToString ("####") + "Sec";

				// From level 1 on, the headshot text is only set when at least one headshot was
				// made; otherwise it keeps its value from the scene.
				if (headshoots > 0)
					Headshootstext.text = "" + headshoots;

				if (bulletsleftInInventry == 10000) {
					totallbulletsfired = 30 - bulletsLeftInMagzine;
					Numberofbulletsfired.text = "" + (30 - bulletsLeftInMagzine);
				} else {
					totallbulletsfired = (10000 - bulletsleftInInventry) + (30 - bulletsLeftInMagzine);
				}
				if (totallbulletsfired < 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 600 + headshootPoints + 50;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}

				if (totallbulletsfired >= 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 600 + headshootPoints + 30;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}
				AudioListener.pause = true;
				StartCoroutine (successdelay ());
			}
			break;
		case 2:
			L2W2.SetActive (true);
			if (deathcounts == 3 && missionCF == true) {
				missionCF = false;
				if (levelcompletecheck <= l) {
					PlayerPrefs.SetInt ("levelcompleted", 3);
				}
				timecontroler = true;

				enemykilled.text = "" + deathcounts;


				time.text = "" + timecounter.ToString ("####") + "Sec";

				if (headshoots > 0)
					Headshootstext.text = "" + headshoots;

				if (bulletsleftInInventry == 10000) {
					totallbulletsfired = 30 - bulletsLeftInMagzine;
					Numberofbulletsfired.text = "" + (30 - bulletsLeftInMagzine);
				} else {
					totallbulletsfired = (10000 - bulletsleftInInventry) + (30 - bulletsLeftInMagzine);
				}
				if (totallbulletsfired < 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 600 + headshootPoints + 50;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}

				if (totallbulletsfired >= 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 600 + headshootPoints + 30;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}
				AudioListener.pause = true;
				StartCoroutine (successdelay ());
			}
			break;
		case 3:
			L2W3.SetActive (true);

			if (deathcounts == 4 && missionCF == true) {
				missionCF = false;
				if (levelcompletecheck <= l) {
					PlayerPrefs.SetInt ("levelcompleted", 4);
				}
				timecontroler = true;

				enemykilled.text = "" + deathcounts;


				time.text = "" + timecounter.ToString ("####") + "Sec";

				if (headshoots > 0)
					Headshootstext.text = "" + headshoots;

				if (bulletsleftInInventry == 10000) {
					totallbulletsfired = 30 - bulletsLeftInMagzine;
					Numberofbulletsfired.text = "" + (30 - bulletsLeftInMagzine);
				} else {
					totallbulletsfired = (10000 - bulletsleftInInventry) + (30 - bulletsLeftInMagzine);
				}
				if (totallbulletsfired < 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 700 + headshootPoints + 50;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}

				if (totallbulletsfired >= 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 700 + headshootPoints + 30;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}
				AudioListener.pause = true;
				StartCoroutine (successdelay ());
			}
			break;
		case 4:
			L3W2.SetActive (true);
			if (deathcounts == 6 && missionCF == true) {
				missionCF = false;
				if (levelcompletecheck <= l) {
					PlayerPrefs.SetInt ("levelcompleted", 5);
				}
				timecontroler = true;

				enemykilled.text = "" + deathcounts;


				time.text = "" + timecounter.ToString ("####") + "Sec";

				if (headshoots > 0)
					Headshootstext.text = "" + headshoots;

				if (bulletsleftInInventry == 10000) {
					totallbulletsfired = 30 - bulletsLeftInMagzine;
					Numberofbulletsfired.text = "" + (30 - bulletsLeftInMagzine);
				} else {
					totallbulletsfired = (10000 - bulletsleftInInventry) + (30 - bulletsLeftInMagzine);
				}
				if (totallbulletsfired < 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 800 + headshootPoints + 50;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}

				if (totallbulletsfired >= 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 800 + headshootPoints + 30;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}
				AudioListener.pause = true;
				StartCoroutine (successdelay ());
			}
			break;
		case 5:
			// Level 5 switches on L6W2 and raises lev6_open_enem at two kills, and both stay on
			// after that.
			L1W2.SetActive (true);
			if (deathcounts == 2) {
				L6W2.SetActive (true);
				lev6_open_enem = true;
			}
			if (deathcounts == 4 && missionCF == true) {
				missionCF = false;
				if (levelcompletecheck <= l) {
					PlayerPrefs.SetInt ("levelcompleted", 6);
				}
				timecontroler = true;

				enemykilled.text = "" + deathcounts;

				time.text = "" + timecounter.ToString ("####") + "Sec";

				if (headshoots > 0)
					Headshootstext.text = "" + headshoots;

				if (bulletsleftInInventry == 10000) {
					totallbulletsfired = 30 - bulletsLeftInMagzine;
					Numberofbulletsfired.text = "" + (30 - bulletsLeftInMagzine);
				} else {
					totallbulletsfired = (10000 - bulletsleftInInventry) + (30 - bulletsLeftInMagzine);
				}
				if (totallbulletsfired < 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 900 + headshootPoints + 50;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}

				if (totallbulletsfired >= 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 900 + headshootPoints + 30;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}
				AudioListener.pause = true;
				StartCoroutine (successdelay ());
			}
			break;
		case 6:
			L2W2.SetActive (true);
			// While deathcounts is 1, manon is started every frame. manonn is cleared right after
			// the first start returns, so only that first coroutine waits 1.5 s and switches on
			// L6W3.
			if (deathcounts == 1) {
				StartCoroutine(manon ());
				manonn = false;
			}
			if (deathcounts == 5 && missionCF == true) {
				missionCF = false;
				if (levelcompletecheck <= l) {
					PlayerPrefs.SetInt ("levelcompleted", 7);
				}
				timecontroler = true;

				enemykilled.text = "" + deathcounts;


				time.text = "" + timecounter.ToString ("####") + "Sec";

				if (headshoots > 0)
					Headshootstext.text = "" + headshoots;

				if (bulletsleftInInventry == 10000) {
					totallbulletsfired = 30 - bulletsLeftInMagzine;
					Numberofbulletsfired.text = "" + (30 - bulletsLeftInMagzine);
				} else {
					totallbulletsfired = (10000 - bulletsleftInInventry) + (30 - bulletsLeftInMagzine);
				}
				if (totallbulletsfired < 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 900 + headshootPoints + 50;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}

				if (totallbulletsfired >= 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 900 + headshootPoints + 30;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}
				AudioListener.pause = true;
				StartCoroutine (successdelay ());
			}
			break;
		case 7:
			L3W2.SetActive (true);
			// Level 7 switches on more groups at one, three and five kills.
			if (deathcounts == 1 ) {
				L4W2.SetActive (true);
			}
			if (deathcounts == 3) {
				L4W3.SetActive (true);
			}
			if (deathcounts == 5) {
				L5W2.SetActive (true);
			}
			if (deathcounts == 7 && missionCF == true) {
				missionCF = false;
				if (levelcompletecheck <= l) {
					PlayerPrefs.SetInt ("levelcompleted", 8);
				}
				timecontroler = true;

				enemykilled.text = "" + deathcounts;


				time.text = "" + timecounter.ToString ("####") + "Sec";

				if (headshoots > 0)
					Headshootstext.text = "" + headshoots;

				if (bulletsleftInInventry == 10000) {
					totallbulletsfired = 30 - bulletsLeftInMagzine;
					Numberofbulletsfired.text = "" + (30 - bulletsLeftInMagzine);
				} else {
					totallbulletsfired = (10000 - bulletsleftInInventry) + (30 - bulletsLeftInMagzine);
				}
				if (totallbulletsfired < 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 1200 + headshootPoints + 50;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}

				if (totallbulletsfired >= 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 1200 + headshootPoints + 30;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}
				AudioListener.pause = true;
				StartCoroutine (successdelay ());
			}
			break;
		case 8:
			L3W3.SetActive (true);
			// Level 8 switches on L7W2 at six kills.
			if (deathcounts == 6) {
				L7W2.SetActive (true);
			}
			if (deathcounts == 7 && missionCF == true) {
				missionCF = false;
				if (levelcompletecheck <= l) {
					PlayerPrefs.SetInt ("levelcompleted", 9);
				}
				timecontroler = true;

				enemykilled.text = "" + deathcounts;


				time.text = "" + timecounter.ToString ("####") + "Sec";

				if (headshoots > 0)
					Headshootstext.text = "" + headshoots;

				if (bulletsleftInInventry == 10000) {
					totallbulletsfired = 30 - bulletsLeftInMagzine;
					Numberofbulletsfired.text = "" + (30 - bulletsLeftInMagzine);
				} else {
					totallbulletsfired = (10000 - bulletsleftInInventry) + (30 - bulletsLeftInMagzine);
				}
				if (totallbulletsfired < 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 1500 + headshootPoints + 50;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}

				if (totallbulletsfired >= 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 1500 + headshootPoints + 30;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}
				AudioListener.pause = true;
				StartCoroutine (successdelay ());
			}
			break;
		case 9:
			// Level 9 switches on L8W2 at eight kills and L8W3 at ten.
			L7W3.SetActive (true);
			if (deathcounts == 8) {
				L8W2.SetActive (true);
			}
			if (deathcounts == 10) {
				L8W3.SetActive (true);
			}
			// This win block leaves levelcompleted unchanged, and successdelay shows the thankyou
			// panel for this level.
			if (deathcounts == 11 && missionCF == true) {
				missionCF = false;
				timecontroler = true;

				enemykilled.text = "" + deathcounts;


				time.text = "" + timecounter.ToString ("####") + "Sec";

				if (headshoots > 0)
					Headshootstext.text = "" + headshoots;

				if (bulletsleftInInventry == 10000) {
					totallbulletsfired = 30 - bulletsLeftInMagzine;
					Numberofbulletsfired.text = "" + (30 - bulletsLeftInMagzine);
				} else {
					totallbulletsfired = (10000 - bulletsleftInInventry) + (30 - bulletsLeftInMagzine);
				}
				if (totallbulletsfired < 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 1500 + headshootPoints + 50;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}

				if (totallbulletsfired >= 50) {
					Numberofbulletsfired.text = "" + totallbulletsfired;
					total = 1500 + headshootPoints + 30;
					addcoin = PlayerPrefs.GetInt ("coins") + total;
					PlayerPrefs.SetInt ("coins", addcoin);
					totalpoints.text = "" + total;
				}
				AudioListener.pause = true;
				StartCoroutine (successdelay ());
			}
			break;
		}
		// Applied last in each frame, so a change to pause from any method takes effect here.
		// WaitForSeconds in the coroutines also stops while timeScale is 0.
		if (pause) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}
	/// <summary>
	/// success is cleared before the wait, so any later start ends at once. After 2 s of scaled
	/// time it hides cf2Panel, shows thankyou on level 9, then shows the success panel.
	/// </summary>
	public IEnumerator successdelay()
	{
		if (success) {
			success = false;
			yield return new WaitForSeconds (2f);
			cf2Panel.SetActive (false);
			if (l == 9) {
				thankyou.SetActive (true);
			}
			Succespanel.SetActive (true);
		
		}
	}
	/// <summary>
	/// Clearing death before the wait is what stops Update from starting more copies. The death
	/// panel appears 2 s later.
	/// </summary>
	public IEnumerator deathdelay()
	{
		if (death) {
			death = false;
			yield return new WaitForSeconds (2f);
			Deathpanel.SetActive (true);
		}
	}
	/// <summary>
	/// manonn is checked only when the coroutine starts, before its wait. Update clearing the flag
	/// therefore blocks later starts but not this one.
	/// </summary>
	public IEnumerator manon()
	{
		if (manonn) {
			yield return new WaitForSeconds (1.5f);
			L6W3.SetActive (true);
		}
	}

	/// <summary>
	/// Hides the thankyou panel that successdelay shows on level 9.
	/// </summary>
	public void thankpanelclose(){
		thankyou.SetActive (false);
	}
	/// <summary>
	/// Shows the follow-up panel after the stats animation, then at most one interstitial, starting
	/// with Unity Advertisements. missionCF1 skips the ad if one was already shown on death in this
	/// scene.
	/// </summary>
	public IEnumerator afterstatdelay()
	{
		yield return new WaitForSeconds (2f);
		afterstatspanel.SetActive (true);
		if (PlayerPrefs.GetInt ("ads") == 0 && missionCF1 == true) {
			missionCF1 = false;
			admob.Admob.Instance ().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			} else if (Heyzap.HZInterstitialAd.IsAvailable ()) {
				Heyzap.HZInterstitialAd.show ();
			} else if (AppLovin.HasPreloadedInterstitial ()) {
				AppLovin.ShowInterstitial ();
				AppLovin.PreloadInterstitial ();
			} else if (admob.Admob.Instance ().isInterstitialReady ()) {
				admob.Admob.Instance ().showInterstitial ();
				admob.Admob.Instance ().loadInterstitial ();
			} else {
				StartApp.StartAppWrapper.showAd ();
				StartApp.StartAppWrapper.loadAd ();

			}
		}
	}
}
