using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using VELMENEX;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test gets the start's scene, built anew after one frame, with the game's data as at a first launch.</summary>
public abstract class SceneTest
{
    const float FrameTime = 1f / 60;
    protected readonly Scene scene;
    int frames = 1;

    static SceneTest() => EngineHost.RunBeforeSceneLoad();

    protected SceneTest()
    {
        EngineHost.ResetScene();
        GameDate.CurrentGold = GameDate.CurrentChooseSkinID = GameDate.CurrentAdSkinIndex = 0;
        var unlocked = (HashSet<int>)typeof(GameDate).GetField("unlockedSkins", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        unlocked.RemoveWhere(id => id != 0);
        TJCfgHelp.CanShowAD = true;
        TJADHelp.AnswerIncentForTest(false);
        scene = Scene.Build();
        EngineHost.Frame(FrameTime);
    }

    /// <summary>Runs frames until that many seconds have passed since the scene was built.</summary>
    protected void RunTo(float seconds)
    {
        for (; frames < Math.Round(seconds / FrameTime); frames++) EngineHost.Frame(FrameTime);
    }

    protected void Wait(float seconds) => RunTo(frames * FrameTime + seconds);

    protected static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, $"expected {expected}, got {actual}");

    protected static string Log(Action action)
    {
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }
}
