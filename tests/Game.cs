// Test helper: loads a scene through the host, as `dotnet run --project host` does, with its own prefs folder.
using System;
using System.IO;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    // Loads the scene on the platform, with a new prefs folder unless one is given; returns the Root. A test process
    // loads scenes many times, so first clear the statics that a player's one process starts without: the game's
    // own store link (IAP would keep the first scene's listener) and the stand-ins' records.
    public static Root Load(string scene = "main", RuntimePlatform platform = RuntimePlatform.Android, string prefs = null)
    {
        typeof(IAP).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(IAP).GetField("m_StoreExtensionProvider", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        StandInStore.PayNextPurchase = false;
        PlayGamesPlatform.Instance.UnlockedAchievements.Clear();
        PlayGamesPlatform.Instance.PostedScores.Clear();
        Application.platform = platform;
        PlayerPrefs.folder = prefs ?? Path.Combine(Path.GetTempPath(), "game-prefs-" + Guid.NewGuid().ToString("N"));
        GameHost.Load(scene);
        GameObject root = GameObject.Find("RootManager");
        return root == null ? null : root.GetComponent<Root>();
    }

    // Boots the main scene to the menu. With seen, the tutorial counts as done (a new prefs folder has not seen it).
    public static Root Menu(RuntimePlatform platform = RuntimePlatform.Android, bool seen = true)
    {
        Root root = Load(platform: platform);
        Do("frames 600");
        if (seen)
        {
            root.SavedDataManagerLink.SetINTData(root.SavedDataManagerLink.TutorialToggleSeenNm, 1);
        }
        return root;
    }

    // From a new boot, starts a game with the play button given.
    public static Root Play(RuntimePlatform platform = RuntimePlatform.Android, string button = "BSPlay")
    {
        Root root = Menu(platform);
        Assert.Equal("", Do("click " + button, "frames 1"));
        return root;
    }

    // In play: waits for the countdown to the next wave, then starts it at once with TimeWarp.
    public static void StartTheWave(Root root)
    {
        for (int i = 0; i < 20 && root.SceneManagerLink.fAmountToGoDown <= 0f; i++)
        {
            Do("frames 30");
        }
        Assert.Equal("", Do("click TimeWarp", "frames 80"));
    }

    // In a wave: leaves the planet one health point and runs until the next hit ends the game with the end page.
    public static void LoseThePlanet(Root root)
    {
        root.SceneManagerLink.bsPlanetLink.iItemHealth = 1;
        for (int i = 0; i < 60 && !root.GuiButtonManagerLink.Pages[32].activeSelf; i++)
        {
            Do("frames 60");
        }
        Assert.True(root.GuiButtonManagerLink.Pages[32].activeSelf);
    }

    // Runs the action and returns what the game logged meanwhile.
    public static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    // Runs host commands, one a line, and returns what they print.
    public static string Do(params string[] commands)
    {
        string output = "";
        foreach (string c in commands)
        {
            output += GameHost.Run(c);
        }
        return output;
    }
}
