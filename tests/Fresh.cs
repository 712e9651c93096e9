using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts from a fresh scene: no objects, no saved prefs, the game's statics as a new
/// run has them, and what the program prints (the ad stand-ins' lines) captured.
/// </summary>
public abstract class Fresh
{
    protected readonly StringWriter printed = new StringWriter();

    protected Fresh()
    {
        Engine.Reset();
        Console.SetOut(printed);
        Console.SetError(TextWriter.Null);
        Sounds.playerInstance = null;
        Trigger_Sensor.triggerOne = Trigger_Sensor.triggertwo = Trigger_Sensor.triggerthree = Trigger_Sensor.triggerfour = false;
        GameControlleroverall.fireRecognize = false;
        LevelControll.l = 0;
        LevelControll.lev6_open_enem = false;
        LevelControll.death = false;
        LevelControll.deathcounts = LevelControll.headshoots = 0;
        Playerdamage.playerhealth = 1000;
        Gunnext.primaryselectedgun = 0;
        GunSecondry.seconndryselectedgun = 0;
    }

    protected static void Run(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
            Engine.Frame(1f / 60);
    }

    /// <summary>Runs frames until done holds, failing after the given seconds.</summary>
    protected static void RunUntil(Func<bool> done, float seconds)
    {
        for (int frame = 0; !done(); frame++)
        {
            Assert.True(frame < seconds * 60, "not done in " + seconds + " s");
            Engine.Frame(1f / 60);
        }
    }

    protected static void Enter(GameObject zone, GameObject visitor)
    {
        zone.SendMessage("OnTriggerEnter", visitor.GetComponent<Collider>());
    }

    protected int Count(string line)
    {
        return printed.ToString().Split(line).Length - 1;
    }
}
