/*
 * Builds the level 0 scene first, then steps the stub engine at a fixed 1/60 s per frame and fires
 * scripted events at set frames: Letsplay at 0.5 s, the zone entry at 1 s, a crouch near 3.3 s and
 * the two hits at 4 s and 5 s. The loop ends when the success panel becomes active or after 20 s.
 * The closing lines read the level's texts and the saved prefs.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part for level 0: builds its scene, runs frames at 60 a second, presses
/// Letsplay, walks the player into the soldiers' zone, and shoots as the player's gun would.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Set before the first Engine.Frame, which is when the level's Awake and Start run.
        LevelControll.l = 0;
        LevelControll level = SceneBuilder.Build<LevelControll>("LevelControll");
        GameObject player = SceneBuilder.Player();
        FPSRigidBodyWalker walker = player.GetComponent<FPSRigidBodyWalker>();
        GameObject zone = SceneBuilder.Zone("Triggertwo");
        EnemyPositioning first = SceneBuilder.Soldier<EnemyPositioning>("Soldier 1", -4, player, level.health);
        SceneBuilder.Soldier<EnemyPositioning>("Soldier 2", 4, player, level.health);
        // Read before any frame runs, so the last line can show the count before and after the
        // run.
        int coins = PlayerPrefs.GetInt("coins");

        // 60 * 20 = 1200 frames, 20 s. The panel is checked before each frame, so showing it ends
        // the run early.
        for (int frame = 1; !level.Succespanel.activeSelf && frame <= 60 * 20; frame++)
        {
            Engine.Frame(1f / 60);
            if (frame % 60 == 0)
                Console.WriteLine(frame / 60 + " s  health " + level.health.fillAmount.ToString("0.00") + "  " + level.enemy_remaining.text + "  crouched " + walker.crouched);
            if (frame == 30)
            {
                Console.WriteLine("Let's play");
                level.Letsplay();
                // Written after Letsplay returns, so these values replace anything Letsplay put in
                // them.
                LevelControll.bulletsleftInInventry = 10000;
                LevelControll.bulletsLeftInMagzine = 30;
            }
            if (frame == 60)
            {
                Console.WriteLine("The player walks into the zone");
                // The stub engine has no physics, so SendMessage delivers the entry to the zone's
                // components.
                zone.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
            }
            if (frame == 200)
                walker.crouched = true;
            if (frame == 240)
            {
                Console.WriteLine("Soldier 1 is shot in the body");
                first.hb.damage = 0;
                // 24 against the 30 set at frame 30 counts six shots fired.
                LevelControll.bulletsLeftInMagzine = 24;
            }
            if (frame == 300)
            {
                Console.WriteLine("Soldier 2 is shot in the head");
                GameObject.Find("Soldier 2 head").GetComponent<Hithead>().damage = 0;
                LevelControll.headshootPoints = 100;
                LevelControll.bulletsLeftInMagzine = 22;
            }
        }
        Console.WriteLine("Success panel shown: " + level.Succespanel.activeSelf);
        Console.WriteLine("Time " + level.time.text + ", killed " + level.enemykilled.text + ", headshots " + level.Headshootstext.text + ", shots " + level.Numberofbulletsfired.text + ", award " + level.totalpoints.text);
        Console.WriteLine("Coins " + coins + " -> " + PlayerPrefs.GetInt("coins") + ", levelcompleted " + PlayerPrefs.GetInt("levelcompleted"));
    }
}
