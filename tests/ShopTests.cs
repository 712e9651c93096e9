/*
 * Checks the menu-side scripts: the persistent sound object that writes the starting prefs, the
 * supplies shop, and the two gun carousels. Purchases are read back from PlayerPrefs and from the
 * animator controller assigned to the popup objects. The primary and secondary carousels share
 * member names, so one theory drives both through dynamic and states each one's prefs, names and
 * prices as data.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ShopTests : Fresh
{
    [Fact]
    public void FirstLaunchSavesTheStartingPrefsAndALaterOneKeepsThem()
    {
        string[] keys = { "primarygun", "secondarygun", "coins", "gerNum", "healNum", "levelcompleted" };
        SceneBuilder.Build<Sounds>("SOunds");
        Engine.Frame(1f / 60);
        Assert.Equal(new[] { 2, 2, 12000, 10, 0, 8 }, keys.Select(PlayerPrefs.GetInt));

        PlayerPrefs.SetInt("coins", 500);
        Sounds.playerInstance = null;
        SceneBuilder.Build<Sounds>("SOunds 2");
        Engine.Frame(1f / 60);
        Assert.Equal(500, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void ASecondSoundsDestroysItselfAndTheFirstSurvivesASceneLoad()
    {
        Sounds first = SceneBuilder.Build<Sounds>("SOunds");
        Engine.Frame(1f / 60);
        SceneBuilder.Build<Sounds>("SOunds 2");
        Engine.Frame(1f / 60);
        Assert.Null(GameObject.Find("SOunds 2"));

        new GameObject("Menu");
        SceneManager.LoadScene("Levels");
        Assert.Null(GameObject.Find("Menu"));
        Assert.Same(first.gameObject, GameObject.Find("SOunds"));
        Assert.Same(first, Sounds.playerInstance);
    }

    [Fact]
    public void BuyingAGrenadeTakes5000Coins()
    {
        PlayerPrefs.SetInt("coins", 6000);
        GunSelectionController shop = SceneBuilder.Build<GunSelectionController>("Shop");
        shop.buy_gernaid();
        Assert.Equal(1, PlayerPrefs.GetInt("gerNum"));
        Assert.Equal(1000, PlayerPrefs.GetInt("coins"));
        Assert.Same(shop.equippedtext, shop.equippedan.GetComponent<Animator>().runtimeAnimatorController);
    }

    [Fact]
    public void SuppliesShopSwitchesPanelsSellsAHealthKitAndGoesBack()
    {
        PlayerPrefs.SetInt("coins", 25000);
        GunSelectionController shop = SceneBuilder.Build<GunSelectionController>("Shop");
        shop.gernaid();
        Assert.True(shop.gerhealthpanel.activeSelf && shop.gernaidaddbutton.activeSelf && shop.gernaidmodel.activeSelf);
        Assert.False(shop.gunselectionPanel.activeSelf || shop.healthaddbutton.activeSelf);
        shop.health();
        Assert.True(shop.healthaddbutton.activeSelf && shop.healthmodel.activeSelf && shop.healthname.activeSelf);
        Assert.False(shop.gernaidaddbutton.activeSelf || shop.gernaidname.activeSelf);

        shop.buy_health();
        Assert.Equal(1, PlayerPrefs.GetInt("healNum"));
        Engine.Frame(1f / 60);
        Assert.Equal("5000", shop.coinsammount.text);

        // An active insufficient popup is set up so the test can check that going back clears it.
        shop.insuff1.GetComponent<Animator>().runtimeAnimatorController = shop.insufficenttext;
        shop.backbuttonGernaid();
        Assert.Null(shop.insuff1.GetComponent<Animator>().runtimeAnimatorController);
        Assert.True(shop.gunselectionPanel.activeSelf);
        Assert.False(shop.gerhealthpanel.activeSelf || shop.healthaddbutton.activeSelf);
        shop.back();
        Assert.Equal("Levels", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TooFewCoinsBuyNoSuppliesAndPlayTheInsufficientPopup()
    {
        PlayerPrefs.SetInt("coins", 19999);
        GunSelectionController shop = SceneBuilder.Build<GunSelectionController>("Shop");
        shop.buy_health();
        Assert.Equal(0, PlayerPrefs.GetInt("healNum"));
        Assert.Same(shop.insufficenttext, shop.insuff.GetComponent<Animator>().runtimeAnimatorController);
        PlayerPrefs.SetInt("coins", 4999);
        shop.insuff.GetComponent<Animator>().runtimeAnimatorController = null;
        shop.buy_gernaid();
        Assert.Equal(0, PlayerPrefs.GetInt("gerNum"));
        Assert.Equal(4999, PlayerPrefs.GetInt("coins"));
        Assert.Same(shop.insufficenttext, shop.insuff.GetComponent<Animator>().runtimeAnimatorController);
    }

    /// <summary>
    /// dynamic lets Gunnext and GunSecondry be driven through the same member names.
    /// </summary>
    static dynamic Carousel(Type script)
    {
        dynamic carousel = script == typeof(Gunnext) ? SceneBuilder.Build<Gunnext>("Guns") : SceneBuilder.Build<GunSecondry>("Guns");
        // The saved transform is pointed at a child object before the first frame runs.
        carousel.saveguntransform = carousel.saveguntransform1.transform;
        Engine.Frame(1f / 60);
        return carousel;
    }

    [Theory]
    [InlineData(typeof(Gunnext), "primarygun", "primaryselectedgun", "AK47", "MP5", "7000$", "MP4", "10000$")]
    [InlineData(typeof(GunSecondry), "secondarygun", "seconndryselectedgun", "M1911", "Shot Gun", "5000$", "Sniper", "12000$")]
    public void CarouselSlidesGunByGunSellsTheLastAndEquipsIt(Type script, string owned, string selected, string first, string second, string secondPrice, string third, string thirdPrice)
    {
        PlayerPrefs.SetInt("coins", 20000);
        dynamic carousel = Carousel(script);
        Assert.Equal(first, carousel.gunname.text);
        Assert.True(carousel.equiped.activeSelf && carousel.primaryGuns.activeSelf && carousel.primaryPanel.activeSelf);
        carousel.secondry();
        Engine.Frame(1f / 60);
        Assert.True(carousel.primarybutton.activeSelf && carousel.secondryguns.activeSelf && carousel.secondrypanel.activeSelf);
        Assert.False(carousel.primaryGuns.activeSelf || carousel.primaryPanel.activeSelf);
        carousel.primary();
        Engine.Frame(1f / 60);
        Assert.False(carousel.primarybutton.activeSelf || carousel.secondryguns.activeSelf);
        Assert.True(carousel.primaryGuns.activeSelf);

        carousel.next();
        // Each slide moves the carousel 8.6 units down, so the second gun rests at y = -8.6 and
        // the third at -17.2. Each slide must finish within 1.2 s.
        RunUntil(() => carousel.gunname.text == second && carousel.transform.position.y == -8.6f, 1.2f);
        Assert.Equal(secondPrice, carousel.price.text);
        Assert.True(carousel.buy.activeSelf);
        carousel.next();
        RunUntil(() => carousel.transform.position.y == -17.2f, 1.2f);
        Assert.Equal(third, carousel.gunname.text);
        Assert.Equal(thirdPrice, carousel.price.text);

        // Buying the third gun records index 2 as owned. It takes 10000 coins from the primary
        // carousel (leaving 10000) or 12000 from the secondary (leaving 8000), and clears the
        // price text.
        carousel.buygun();
        Engine.Frame(1f / 60);
        Assert.Equal(2, PlayerPrefs.GetInt(owned));
        Assert.Equal(20000 - int.Parse(thirdPrice.TrimEnd('$')), PlayerPrefs.GetInt("coins"));
        Assert.True(carousel.equiped.activeSelf && !carousel.buy.activeSelf);
        Assert.Equal("", carousel.price.text);
        carousel.gunequiped();
        // Equipping copies the index into the static field that gameplay reads.
        Assert.Equal(2, script.GetField(selected).GetValue(null));
        Assert.Same(carousel.equippedtext, carousel.equippedan.GetComponent<Animator>().runtimeAnimatorController);

        carousel.previous();
        RunUntil(() => carousel.transform.position.y == -8.6f, 1.2f);
        Assert.Equal(second, carousel.gunname.text);
        Assert.True(carousel.equiped.activeSelf);
        // nextbutton goes to the "Loading" scene with loadcomand 0.
        carousel.nextbutton();
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Assert.Equal(0, Loading.loadcomand);
    }

    [Theory]
    [InlineData(typeof(Gunnext), "primarygun", 6999)]
    [InlineData(typeof(GunSecondry), "secondarygun", 4999)]
    public void CarouselIsLockedMidSlideAndTooFewCoinsBuyNoGun(Type script, string owned, int coins)
    {
        PlayerPrefs.SetInt("coins", coins);
        dynamic carousel = Carousel(script);
        carousel.next();
        Engine.Frame(1f / 60);
        // These presses land while the first slide is still moving and must be ignored, so the
        // carousel stops at the second gun at y = -8.6.
        carousel.next();
        carousel.previous();
        Run(1.2f);
        Assert.Equal(-8.6f, carousel.transform.position.y);

        // A purchase one coin short must leave both the owned pref and the coins as they were, and
        // play the insufficient popup.
        carousel.buygun();
        Assert.Equal(0, PlayerPrefs.GetInt(owned));
        Assert.Equal(coins, PlayerPrefs.GetInt("coins"));
        Assert.Same(carousel.insufficenttext, carousel.insuff.GetComponent<Animator>().runtimeAnimatorController);
    }
}
