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
        Sounds.playerInstance = null;
        Trigger_Sensor.triggerOne = Trigger_Sensor.triggertwo = Trigger_Sensor.triggerthree = Trigger_Sensor.triggerfour = false;
        GameControlleroverall.fireRecognize = false;
        LevelControll.l = 0;
        LevelControll.lev6_open_enem = false;
        LevelControll.death = false;
        Playerdamage.playerhealth = 1000;
        Gunnext.primaryselectedgun = 0;
        GunSecondry.seconndryselectedgun = 0;
    }

    protected static void Run(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
            Engine.Frame(1f / 60);
    }

    protected int Count(string line)
    {
        return printed.ToString().Split(line).Length - 1;
    }
}
