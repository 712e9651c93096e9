/*
 * Drives the level controller through a round of play. Each test first sets the static level
 * index, then builds the controller and may start play. It then sets the static counters the level
 * reads (kills, headshots, death, ammo) and steps 1/60 s frames so that per-frame and timed logic
 * can react. Assertions check HUD texts, which panels and buttons are active, animator
 * controllers, saved prefs, time scale, audio pause, the active scene, and how many ad lines were
 * printed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : Fresh
{
    /// <summary>
    /// The static level index must be set before the build, because the controller reads it when it
    /// starts. Both buttons are switched on first so a test can see the level hide them. The single
    /// frame runs the level's startup.
    /// </summary>
    static LevelControll Level(int l)
    {
        LevelControll.l = l;
        LevelControll level = SceneBuilder.Build<LevelControll>("LevelControll");
        level.healthbutton.SetActive(true);
        level.gernaidbutton.SetActive(true);
        Engine.Frame(1f / 60);
        return level;
    }

    /// <summary>
    /// Letsplay only takes effect after the next frame, which is when the time scale is expected to
    /// read 1 again.
    /// </summary>
    static LevelControll Playing(int l)
    {
        LevelControll level = Level(l);
        level.Letsplay();
        Engine.Frame(1f / 60);
        return level;
    }

    /// <summary>
    /// Each row gives a level index, its kill target and its bonus health kits. With two stored
    /// kits, level 4 should show "x4" (2 + 2) and a target of 6.
    /// </summary>
    [Theory]
    [InlineData(0, 2, 1)]
    [InlineData(1, 3, 1)]
    [InlineData(2, 3, 1)]
    [InlineData(3, 4, 2)]
    [InlineData(4, 6, 2)]
    [InlineData(5, 4, 3)]
    [InlineData(6, 5, 4)]
    [InlineData(7, 7, 4)]
    [InlineData(8, 7, 4)]
    [InlineData(9, 11, 4)]
    public void LevelStartsWithItsTargetHintAndKitsAndWaitsPausedForLetsplay(int l, int enemies, int bonusKits)
    {
        // Stale results from a previous round are seeded here so the test can check that starting
        // a level clears them.
        PlayerPrefs.SetInt("healNum", 2);
        LevelControll.deathcounts = LevelControll.headshoots = 5;
        LevelControll.death = true;
        LevelControll level = Level(l);
        Assert.Equal(enemies, LevelControll.enemy_remainingcount);
        Assert.Equal("x" + (2 + bonusKits), level.health_remaining.text);
        Assert.NotEmpty(level.hint.text);
        Assert.Equal(0, LevelControll.deathcounts + LevelControll.headshoots);
        Assert.False(LevelControll.death);

        // Until Letsplay, the time scale stays 0, so a full second of frames must leave the level
        // clock unchanged.
        float clock = level.timecounter;
        Run(1);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(clock, level.timecounter);
        level.Letsplay();
        Engine.Frame(1f / 60);
        Assert.Equal(1, Time.timeScale);
        Assert.Same(level.descripptionpanleft, level.descriptionPanel.GetComponent<Animator>().runtimeAnimatorController);
    }

    [Fact]
    public void PauseShowsThePanelAndOneAdThenResumes()
    {
        LevelControll level = Playing(0);
        level.paused();
        Engine.Frame(1f / 60);
        Assert.True(level.pausepanel.activeSelf && AudioListener.pause);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Count("Admob.showBannerRelative MediumRectangle MIDDLE_LEFT 0 defaultBanner"));
        Assert.Equal(1, Count("StartAppWrapper.showAd"));
        Assert.Equal(0, Count("Advertisement.Show") + Count("HZInterstitialAd.show") + Count("AppLovin.ShowInterstitial") + Count("Admob.showInterstitial"));

        level.notpaused();
        Engine.Frame(1f / 60);
        Assert.False(level.pausepanel.activeSelf || AudioListener.pause);
        Assert.Equal(1, Time.timeScale);
        // Once the "ads" pref is 1, pausing again must print no further interstitial, so the count
        // stays at 1.
        PlayerPrefs.SetInt("ads", 1);
        level.paused();
        Assert.Equal(1, Count("StartAppWrapper.showAd"));
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(3, 2)]
    public void HealthKitsSpendTheBonusThenTheStoredOnesAndCountDownUntilTheButtonHides(int l, int bonusKits)
    {
        PlayerPrefs.SetInt("healNum", 2);
        LevelControll level = Playing(l);
        for (int left = 2 + bonusKits; left > 0; left--)
        {
            Assert.Equal("x" + left, level.health_remaining.text);
            Assert.True(level.healthbutton.activeSelf);
            level.health.fillAmount = 0.6f;
            level.healthgain();
            Assert.Equal(1, level.health.fillAmount);
            // The bar is now full, so this second call must be refused; otherwise the stored count
            // would fall twice per loop.
            level.healthgain();
            Assert.Equal(System.Math.Min(2, left - 1), PlayerPrefs.GetInt("healNum"));
        }
        Assert.Equal("x0", level.health_remaining.text);
        Assert.False(level.healthbutton.activeSelf);
    }

    [Fact]
    public void AFullBarRefusesAKitAndTheLastKitHidesTheButton()
    {
        LevelControll level = Playing(0);
        Assert.Equal("x1", level.health_remaining.text);
        level.healthgain();
        Assert.Equal(0, level.healthgaincounter);
        Assert.True(level.healthbutton.activeSelf);
        level.health.fillAmount = 0.3f;
        level.healthgain();
        Assert.Equal(0.7f, level.health.fillAmount, 4);
        Assert.Equal("x0", level.health_remaining.text);
        Assert.False(level.healthbutton.activeSelf);
    }

    [Fact]
    public void HudFollowsEnemiesGrenadesLowHealthAndHeadshots()
    {
        PlayerPrefs.SetInt("gerNum", 3);
        LevelControll level = Playing(0);
        LevelControll.enemy_remainingcount = 1;
        level.health.fillAmount = 0.3f;
        LevelControll.headshoots = 1;
        Engine.Frame(1f / 60);
        Assert.Equal("Enemies Remaining :1", level.enemy_remaining.text);
        Assert.Equal("x3", level.gernaid_remaing.text);
        Assert.True(level.gernaidbutton.activeSelf);
        Assert.Same(level.healthbuttonanim, level.healthbutton.GetComponent<Animator>().runtimeAnimatorController);
        Assert.True(level.headshootimage.activeSelf);
        Assert.Same(level.headshootanim, level.headshootimage.GetComponent<Animator>().runtimeAnimatorController);

        // With no grenades left the grenade button should hide, and at a 0.5 fill the low-health
        // animation should be cleared.
        PlayerPrefs.SetInt("gerNum", 0);
        level.health.fillAmount = 0.5f;
        Engine.Frame(1f / 60);
        Assert.False(level.gernaidbutton.activeSelf);
        Assert.Null(level.healthbutton.GetComponent<Animator>().runtimeAnimatorController);
    }

    [Fact]
    public void WavesOpenByKillsAndTheTargetWinsTheLevel()
    {
        PlayerPrefs.SetInt("coins", 100);
        LevelControll level = Playing(7);
        Assert.True(level.L3W2.activeSelf);
        GameObject[] waves = { level.L4W2, level.L4W3, level.L5W2 };
        for (int kills = 1; kills <= 5; kills += 2)
        {
            Assert.False(waves[kills / 2].activeSelf);
            LevelControll.deathcounts = kills;
            Engine.Frame(1f / 60);
            Assert.True(waves[kills / 2].activeSelf);
        }
        // Two seconds of play are what the summary reports as "2Sec".
        Run(2);
        LevelControll.bulletsleftInInventry = 10000;
        LevelControll.bulletsLeftInMagzine = 18;
        LevelControll.headshoots = 2;
        LevelControll.headshootPoints = 100;
        LevelControll.deathcounts = 7;
        Engine.Frame(1f / 60);
        Assert.Equal("7", level.enemykilled.text);
        Assert.Equal("2", level.Headshootstext.text);
        // The level is expected to report 12 bullets fired, with 10000 bullets in inventory and 18
        // in the magazine.
        Assert.Equal("12", level.Numberofbulletsfired.text);
        Assert.Equal("1350", level.totalpoints.text);
        Assert.Equal("2Sec", level.time.text);
        // The coins rise from 100 to 1450, a gain equal to the 1350 total points. The completed
        // level count becomes 8, one past level 7.
        Assert.Equal(1450, PlayerPrefs.GetInt("coins"));
        Assert.Equal(8, PlayerPrefs.GetInt("levelcompleted"));
        Assert.True(AudioListener.pause);
        Assert.False(level.Succespanel.activeSelf);
        // The success panel appears only after about two seconds. Running on must not pay the
        // coins a second time.
        Run(2.1f);
        Assert.True(level.Succespanel.activeSelf);
        Assert.False(level.thankyou.activeSelf);
        Assert.Equal(1450, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void LevelEightIsWonAtItsTargetOfSevenKills()
    {
        LevelControll level = Playing(8);
        LevelControll.bulletsleftInInventry = 9970;
        LevelControll.bulletsLeftInMagzine = 10;
        LevelControll.deathcounts = 7;
        Engine.Frame(1f / 60);
        Assert.Equal("Enemies Remaining :7", level.enemy_remaining.text);
        Assert.Equal(9, PlayerPrefs.GetInt("levelcompleted"));
        Assert.Equal("50", level.Numberofbulletsfired.text);
        Assert.Equal(1530, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void LastLevelShowsTheThankYouPanelWhichCloses()
    {
        PlayerPrefs.SetInt("levelcompleted", 9);
        LevelControll level = Playing(9);
        LevelControll.deathcounts = 11;
        Run(2.1f);
        Assert.True(level.Succespanel.activeSelf && level.thankyou.activeSelf);
        Assert.Equal(9, PlayerPrefs.GetInt("levelcompleted"));
        level.thankpanelclose();
        Assert.False(level.thankyou.activeSelf);
    }

    [Fact]
    public void DeathPausesAudioShowsOneAdAndTheDeathPanelLater()
    {
        LevelControll level = Playing(0);
        LevelControll.death = true;
        Engine.Frame(1f / 60);
        Assert.True(AudioListener.pause);
        Assert.Equal(1, Count("StartAppWrapper.showAd"));
        Assert.False(level.Deathpanel.activeSelf);
        Run(2.1f);
        Assert.True(level.Deathpanel.activeSelf);
        // Raising death again after the panel has shown must not print a second ad.
        LevelControll.death = true;
        Engine.Frame(1f / 60);
        Assert.Equal(1, Count("StartAppWrapper.showAd"));
    }

    [Fact]
    public void StatsAnimateThenTheAfterStatsPanelShowsWithOneAd()
    {
        LevelControll level = Playing(0);
        level.conti();
        Assert.Same(level.statanim, level.Succespanel.GetComponent<Animator>().runtimeAnimatorController);
        Run(1.9f);
        Assert.False(level.afterstatspanel.activeSelf);
        Run(0.2f);
        Assert.True(level.afterstatspanel.activeSelf);
        Assert.Equal(1, Count("StartAppWrapper.showAd"));
        level.conti();
        Run(2.1f);
        Assert.Equal(1, Count("StartAppWrapper.showAd"));
    }

    [Fact]
    public void APausedLevelHoldsItsSuccessAndDeathPanels()
    {
        LevelControll level = Playing(0);
        LevelControll.deathcounts = 2;
        LevelControll.death = true;
        Engine.Frame(1f / 60);
        level.paused();
        Run(3);
        Assert.False(level.Succespanel.activeSelf || level.Deathpanel.activeSelf);
        level.notpaused();
        Run(2.1f);
        Assert.True(level.Succespanel.activeSelf && level.Deathpanel.activeSelf);
    }

    [Fact]
    public void EachLeavingButtonLoadsItsScene()
    {
        LevelControll level = Playing(0);
        string[,] buttons = { { "restart1", "03" }, { "restart2", "02" }, { "restart01", "w2" }, { "restart02", "w3" }, { "restart03", "w4" }, { "restart04", "w5" }, { "restart05", "w6" }, { "restart06", "w7" }, { "restart07", "w8" } };
        for (int i = 0; i < buttons.GetLength(0); i++)
        {
            AudioListener.pause = true;
            typeof(LevelControll).GetMethod(buttons[i, 0]).Invoke(level, null);
            Assert.Equal(buttons[i, 1], SceneManager.GetActiveScene().name);
            Assert.False(AudioListener.pause);
        }
        level.home();
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        // home and next both load the "Loading" scene, passing 2 and 1 respectively through
        // Loading.loadcomand.
        Assert.Equal(2, Loading.loadcomand);
        level.next();
        Assert.Equal(1, Loading.loadcomand);
    }
}
