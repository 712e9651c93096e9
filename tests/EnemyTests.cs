/*
 * Exercises the enemy scripts on the stub engine. Each test builds soldiers, gunmen, patrols or
 * props, steps frames through Engine.Frame or Fresh's Run and RunUntil, and sends the player into
 * zones with Enter. The tests then assert on the static state those scripts share:
 * Playerdamage.playerhealth, the LevelControll counters and Trigger_Sensor's zone flags. Damage is
 * read two ways: as the fall in the health count, and as the fall in the shared bar's fillAmount,
 * which the Image stub clamps to 0..1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : Fresh
{
    /// <summary>
    /// xUnit makes a new instance for each test case, so each test gets its own player and health
    /// bar.
    /// </summary>
    readonly GameObject player = SceneBuilder.Player();
    readonly Image bar = new GameObject("health").AddComponent<Image>();

    /// <summary>Runs until the timer passes the given time, then tells whether the frame after fired.</summary>
    static bool FiresAfter(dynamic soldier, float time)
    {
        RunUntil(() => soldier.timer > time, 50);
        int health = Playerdamage.playerhealth;
        Engine.Frame(1f / 60);
        // trial must be visible exactly on a frame in which health fell, and hidden on any other
        // frame.
        Assert.Equal(soldier.trial.activeSelf, Playerdamage.playerhealth < health);
        return Playerdamage.playerhealth < health;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void SoldierInItsZoneRunsToItsThreePostsAndFiresOutsideItsCrouchWindows(bool lev6OpenEnem)
    {
        // Both flag values must give the same posts, windows and shots.
        LevelControll.lev6_open_enem = lev6OpenEnem;
        GameObject zone = SceneBuilder.Zone("Triggertwo");
        EnemyPositioning soldier = SceneBuilder.Soldier<EnemyPositioning>("Soldier", 0, player, bar);
        Animator animator = soldier.GetComponent<Animator>();
        Run(1);
        Assert.Equal(0, soldier.timer);
        Assert.Equal(1000, Playerdamage.playerhealth);
        Enter(zone, player);
        GameObject[] posts = { soldier.Pos1, soldier.Pos2, soldier.Pos3 };
        // These are the timer values around which the soldier at post i stops firing. At the first
        // post, a shot must land after 7.9 and none after 8.1; the same holds about 21 at the
        // second post and 38 at the third.
        float[] crouchWindows = { 8, 21, 38 };
        for (int i = 0; i < 3; i++)
        {
            RunUntil(() => soldier.transform.position == posts[i].transform.position, 20);
            // Refilled at every post, so the check after the loop sees only damage dealt at the
            // third post.
            bar.fillAmount = 1;
            // The shot must follow as soon as the soldier reaches a post.
            Assert.True(FiresAfter(soldier, soldier.timer));
            Assert.True(soldier.GetComponent<AudioSource>().enabled);
            Assert.Same(soldier.fire, animator.runtimeAnimatorController);
            Assert.True(FiresAfter(soldier, crouchWindows[i] - 0.1f));
            Assert.False(FiresAfter(soldier, crouchWindows[i] + 0.1f));
            Assert.Same(soldier.crunchidle, animator.runtimeAnimatorController);
        }
        Assert.True(bar.fillAmount < 1);
        // The timer must then fall back below 1, which means the cycle restarts after the third
        // post.
        RunUntil(() => soldier.timer < 1, 10);
    }

    [Theory]
    [InlineData(0, 0.008f)]
    [InlineData(5, 0.008f)]
    [InlineData(6, 0.008f)]
    [InlineData(7, 0.008f)]
    [InlineData(8, 0.009f)]
    [InlineData(9, 0.010f)]
    public void ACrouchingPlayerTakesNoDamageAndTheLevelsStepEmptiesTheBarIntoDeath(int l, float step)
    {
        // The cases give a step of 0.008 for l = 0, 5, 6 and 7, 0.009 for l = 8 and 0.010 for l =
        // 9.
        LevelControll.l = l;
        GameObject zone = SceneBuilder.Zone("Triggertwo");
        EnemyPositioning soldier = SceneBuilder.Soldier<EnemyPositioning>("Soldier", 0, player, bar);
        Engine.Frame(1f / 60);
        Enter(zone, player);
        // Crouched before the soldier reaches Pos1, so its first second of firing must cost
        // nothing even though the fire animation plays.
        player.GetComponent<FPSRigidBodyWalker>().crouched = true;
        RunUntil(() => soldier.transform.position == soldier.Pos1.transform.position, 5);
        Run(1);
        Assert.Equal(1000, Playerdamage.playerhealth);
        Assert.Equal(1, bar.fillAmount);
        Assert.Same(soldier.fire, soldier.GetComponent<Animator>().runtimeAnimatorController);

        player.GetComponent<FPSRigidBodyWalker>().crouched = false;
        Run(2f / 60);
        // Two frames standing must lower the bar by one step. For l = 9, that leaves 0.990.
        Assert.Equal(1 - step, bar.fillAmount, 5);
        // With half a step left, the next step falls below zero and the Image clamps it to 0. For
        // l = 8, the bar is set to 0.0045 and ends at 0. That must set death and zero the health
        // count.
        bar.fillAmount = step / 2;
        Run(2f / 60);
        Assert.Equal(0, bar.fillAmount);
        Assert.True(LevelControll.death);
        Assert.Equal(0, Playerdamage.playerhealth);
    }

    [Fact]
    public void SoldierWokenByGunfireFiresOnlyInsideItsWindows()
    {
        // The flag is raised before the controller and soldier exist. The first second must clear
        // it without starting the soldier's timer.
        GameControlleroverall.fireRecognize = true;
        new GameObject("GameController").AddComponent<GameControlleroverall>();
        EnemyPositioning2 soldier = SceneBuilder.Soldier<EnemyPositioning2>("Soldier", 0, player, bar);
        soldier.GetComponent<WayPoints>().movingSpeed = 0;
        Run(1);
        Assert.False(GameControlleroverall.fireRecognize);
        Assert.Equal(0, soldier.timer);

        GameControlleroverall.fireRecognize = true;
        RunUntil(() => soldier.transform.position == soldier.Pos1.transform.position, 5);
        // This soldier must hold fire in crouch idle until its timer passes 8, and then fire.
        Assert.False(FiresAfter(soldier, 7.9f));
        Assert.Equal(1000, Playerdamage.playerhealth);
        Assert.Same(soldier.crunchidle, soldier.GetComponent<Animator>().runtimeAnimatorController);
        Assert.True(FiresAfter(soldier, 8.1f));
        int health = Playerdamage.playerhealth;
        float fill = bar.fillAmount;
        Run(1);
        Assert.True(soldier.trial.activeSelf);
        // The asserts require a loss of 50 × 60 = 3000 health but only 30 × 0.005 = 0.15 of bar
        // over that second.
        Assert.Equal(health - 50 * 60, Playerdamage.playerhealth);
        Assert.Equal(fill - 30 * 0.005f, bar.fillAmount, 4);
    }

    /// <summary>
    /// Builds a gunman at the origin by hand, with an empty patrol route. The script type arrives
    /// at run time, so it is added by reflection; its fields are set through dynamic, and Fill
    /// supplies the rest.
    /// </summary>
    MonoBehaviour Gunman(Type script, string tag)
    {
        GameObject gunman = new GameObject("Gunman");
        gunman.tag = tag;
        gunman.AddComponent<Animator>();
        gunman.AddComponent<AudioSource>();
        gunman.AddComponent<WayPoints>().wayPoints = new GameObject[0];
        dynamic shooter = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(gunman, null);
        shooter.target = player.transform;
        shooter.health = bar;
        shooter.hb = SceneBuilder.Build<hitbody>("Gunman body");
        shooter.hb.parent = gunman;
        // With the player at (10, 0, 0) and the gunman at the origin, facing the player is a 90°
        // turn about y. That quaternion's y is sin 45° = 0.7071.
        player.transform.position = new Vector3(10, 0, 0);
        return SceneBuilder.Fill((MonoBehaviour)shooter);
    }

    [Theory]
    [InlineData(typeof(Shooting_Ai), "TriggerOne", "Untagged", 0.19f, 5, 0.02f)]
    [InlineData(typeof(Shooting_Ai), "TriggerOne", "moving_enemy", 0.3f, 7, 0.025f)]
    [InlineData(typeof(Shooting_Ai2), "Triggerthree", "moving_enemy", 0.19f, 8, 0.03f)]
    [InlineData(typeof(Shooting_Ai3), "Triggerfour", "Untagged", 0.19f, 0, 0.009f)]
    public void GunmanInItsZoneFacesThePlayerAndFiresOnItsPeriod(Type script, string zoneTag, string tag, float period, int l, float step)
    {
        LevelControll.l = l;
        GameObject zone = SceneBuilder.Zone(zoneTag);
        dynamic gunman = Gunman(script, tag);
        Run(1);
        Assert.Equal(1000, Playerdamage.playerhealth);
        Enter(zone, player);
        RunUntil(() => Playerdamage.playerhealth == 950, 1);
        Assert.Equal(0.7071f, gunman.transform.rotation.y, 3);
        Assert.True(gunman.muzzleflash.activeSelf);
        int frames = 0;
        // Counts frames up to and including the one with the second shot. For a 0.19 s period, 12
        // frames (0.2 s) fall in the allowed 0.19 to 0.23.
        for (; Playerdamage.playerhealth == 950; frames++)
            Engine.Frame(1f / 60);
        Assert.InRange(frames / 60f, period, period + 0.04f);
        // Only the first shot is on the bar, so it sits one step below full. For example,
        // Shooting_Ai on l = 5 gives 0.98.
        Assert.Equal(1 - step, bar.fillAmount, 4);
    }

    [Theory]
    [InlineData(typeof(Shooting_Ai), "TriggerOne", "TriggerOne_Off")]
    [InlineData(typeof(Shooting_Ai2), "Triggerthree", "Triggerthree_off")]
    [InlineData(typeof(Shooting_Ai3), "Triggerfour", "Triggerfour_off")]
    public void GunmanStopsWhenItsZoneIsClearedOrItDies(Type script, string zoneTag, string offTag)
    {
        GameObject zone = SceneBuilder.Zone(zoneTag), exit = SceneBuilder.Zone(offTag);
        dynamic gunman = Gunman(script, "Untagged");
        Engine.Frame(1f / 60);
        Enter(zone, player);
        Run(0.9f);
        Enter(exit, player);
        Engine.Frame(1f / 60);
        Enter(zone, player);
        int health = Playerdamage.playerhealth;
        Run(1);
        // Entering again after an exit must restart fire: four to six shots of 50.
        Assert.InRange(health - Playerdamage.playerhealth, 200, 300);
        Enter(exit, player);
        // Health is sampled after half a second. The next full second must bring no damage and
        // leave the muzzle flash hidden.
        Run(0.5f);
        health = Playerdamage.playerhealth;
        Run(1);
        Assert.Equal(health, Playerdamage.playerhealth);
        Assert.False(gunman.muzzleflash.activeSelf);

        Enter(zone, player);
        Run(1);
        Assert.True(Playerdamage.playerhealth < health);
        // Zeroing the hitbox's damage must stop fire even while the player is still in the zone.
        gunman.hb.damage = 0;
        Run(0.5f);
        health = Playerdamage.playerhealth;
        Run(1);
        Assert.Equal(health, Playerdamage.playerhealth);
    }

    [Fact]
    public void PlayerEnteringAZoneSetsItsFlagAndItsOffZoneClearsIt()
    {
        // All four flags start true, and the frame run on each pass must leave that pass's flag
        // false.
        Trigger_Sensor.triggerOne = Trigger_Sensor.triggertwo = Trigger_Sensor.triggerthree = Trigger_Sensor.triggerfour = true;
        GameObject crate = new GameObject("Crate");
        crate.AddComponent<Collider>();
        // Each row pairs a Trigger_Sensor field name, read by reflection, with its entry and exit
        // tags. The exit tags differ in case: "_Off" and "_off".
        string[,] zones = { { "triggerOne", "TriggerOne", "TriggerOne_Off" }, { "triggertwo", "Triggertwo", "Triggertwo_Off" }, { "triggerthree", "Triggerthree", "Triggerthree_off" }, { "triggerfour", "Triggerfour", "Triggerfour_off" } };
        for (int i = 0; i < 4; i++)
        {
            Func<object> flag = () => typeof(Trigger_Sensor).GetField(zones[i, 0]).GetValue(null);
            GameObject zone = SceneBuilder.Zone(zones[i, 1]), exit = SceneBuilder.Zone(zones[i, 2]);
            Engine.Frame(1f / 60);
            Assert.Equal(false, flag());
            // The crate has a collider but is not the player, so it must change no flag on entry
            // or exit.
            Enter(zone, crate);
            Assert.Equal(false, flag());
            Enter(zone, player);
            Assert.Equal(true, flag());
            Enter(exit, crate);
            Assert.Equal(true, flag());
            Enter(exit, player);
            Assert.Equal(false, flag());
        }
    }

    [Theory]
    [InlineData("alpha1", true)]
    [InlineData("alpha2", true)]
    [InlineData("alpha3", false)]
    [InlineData("Untagged", false)]
    public void PatrolWalksItsRouteInALoopUntilItsZoneIsEntered(string tag, bool halts)
    {
        GameObject[] zones = { SceneBuilder.Zone("TriggerOne"), SceneBuilder.Zone("Triggertwo") };
        GameObject walker = new GameObject("Walker");
        walker.tag = tag;
        walker.AddComponent<Animator>();
        walker.transform.position = new Vector3(-5, 0, 10);
        WayPoints patrol = SceneBuilder.Fill(walker.AddComponent<WayPoints>());
        patrol.hb = SceneBuilder.Build<hitbody>("Walker body");
        patrol.movingSpeed = 5;
        patrol.wayPoints = new[] { SceneBuilder.Point("A", 0, 10), SceneBuilder.Point("B", 10, 10) };
        // The index going to 1 and then back to 0 shows the route wraps from B to A. At the switch
        // back, the walker must be within 1 unit of B.
        RunUntil(() => patrol.currentIndex == 1, 3);
        RunUntil(() => patrol.currentIndex == 0, 3);
        Assert.True(Vector3.Distance(walker.transform.position, patrol.wayPoints[1].transform.position) <= 1);
        bool turns = tag != "Untagged";
        // Walking from A (0, 10) to B (10, 10) goes along +x, a 90° turn about y with quaternion y
        // 0.7071. An untagged walker is neither turned nor given samwalking.
        Assert.Equal(turns ? 0.7071f : 0, walker.transform.rotation.y, 3);
        Assert.Equal(turns ? patrol.samwalking : null, walker.GetComponent<Animator>().runtimeAnimatorController);

        foreach (GameObject zone in zones)
            Enter(zone, player);
        Vector3 at = walker.transform.position;
        Run(0.5f);
        // After the player enters both zones, alpha1 and alpha2 walkers must stop, while alpha3
        // and untagged ones keep moving.
        Assert.Equal(halts, at == walker.transform.position);
    }

    [Fact]
    public void BodyShotCountsOneKillAndHidesTheBodyLater()
    {
        LevelControll.enemy_remainingcount = 2;
        EnemyPositioning soldier = SceneBuilder.Soldier<EnemyPositioning>("Soldier", 0, player, bar);
        Engine.Frame(1f / 60);
        soldier.hb.damage = 0;
        Run(1);
        Assert.Equal(1, LevelControll.deathcounts);
        Assert.Equal(1, LevelControll.enemy_remainingcount);
        Assert.True(soldier.hb.stop && soldier.GetComponent<WayPoints>().bodyshootdetection);
        Assert.Same(soldier.hb.deathanim, soldier.GetComponent<Animator>().runtimeAnimatorController);
        Assert.Equal(0, soldier.GetComponent<AudioSource>().volume);
        Assert.True(soldier.gameObject.activeSelf);
        // Still shown one second after the hit, and it must be hidden by 3.1 s after it.
        Run(2.1f);
        Assert.False(soldier.gameObject.activeSelf);
    }

    [Fact]
    public void HeadshotUnderFiveCountsOnceAndTheBodyCountsNoSecondKill()
    {
        LevelControll.enemy_remainingcount = 2;
        EnemyPositioning soldier = SceneBuilder.Soldier<EnemyPositioning>("Soldier", 0, player, bar);
        Hithead head = GameObject.Find("Soldier head").GetComponent<Hithead>();
        Engine.Frame(1f / 60);
        // A head damage of 5 must not kill, while the 4 set below does.
        head.damage = 5;
        Engine.Frame(1f / 60);
        Assert.False(soldier.hb.stop);
        head.damage = 4;
        Run(1);
        // A later body hit on the dead soldier must add no second kill.
        soldier.hb.damage = 0;
        Run(1);
        Assert.Equal(1, LevelControll.headshoots);
        Assert.Equal(1, LevelControll.deathcounts);
        Assert.Equal(1, LevelControll.enemy_remainingcount);
        Assert.True(soldier.hb.stop && head.stop);
        Assert.Same(head.deathanim, soldier.GetComponent<Animator>().runtimeAnimatorController);
        // Hidden 3.1 s after the head hit, the same delay as after a body kill.
        Run(1.1f);
        Assert.False(soldier.gameObject.activeSelf);
    }

    [Fact]
    public void PropsTurnAtTheirRatesAndTimeScaleIsHeldAtOne()
    {
        Transform fan = new GameObject("Fan").AddComponent<fanrotat>().transform;
        Transform gun = new GameObject("Gun").AddComponent<gunrotation>().transform;
        Transform shoort = new GameObject("Shoort").AddComponent<gunrotation>().transform;
        shoort.gameObject.tag = "shoort";
        new GameObject("Starter").AddComponent<desert2starter>();
        // Engine.Frame multiplies by timeScale, so this frame gets deltaTime 0. Within that same
        // frame, one of the added scripts must put timeScale back to 1.
        Time.timeScale = 0;
        Engine.Frame(1f / 60);
        Assert.Equal(1, Time.timeScale);
        Run(1);
        Time.timeScale = 0;
        Engine.Frame(1f / 60);
        Assert.Equal(1, Time.timeScale);
        // A quaternion component holds the sine of half the angle. These values are turns of 100°
        // about z for the fan, 15° about y for the gun, and -15° about x for the object tagged
        // shoort.
        Assert.Equal((float)Math.Sin(50 * Math.PI / 180), fan.rotation.z, 3);
        Assert.Equal((float)Math.Sin(7.5 * Math.PI / 180), gun.rotation.y, 3);
        Assert.Equal((float)-Math.Sin(7.5 * Math.PI / 180), shoort.rotation.x, 3);
    }
}
