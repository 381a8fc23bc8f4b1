using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays through the Play host as a player would, from a fresh saved state kept apart from a
/// player's.
/// </summary>
public static class Player
{
    public static string Start(string scene)
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "science-match-tests", "prefs.txt");
        PlayerPrefs.DeleteAll();
        GameUtils.CurrentLevelType = GameUtils.PHYSICS;
        GameUtils.CurrentLevel = 0;
        GameUtils.isBackFromGame = false;
        SoundManager.EnableSoundImmediate();
        Engine.quitRequested = false;
        Host.inspector.Clear();
        Scenes.Register();
        return Run("scene " + scene);
    }

    /// <summary>
    /// Runs the commands and returns what they print.
    /// </summary>
    public static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                Host.Run(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// Reads the saved values back from the file, as a restart of Play does.
    /// </summary>
    public static void Restart()
    {
        PlayerPrefs.FilePath = PlayerPrefs.FilePath;
    }

    public static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name)?.GetComponent<T>();
    }

    public static void Near(float x, float y, float z, Vector3 actual)
    {
        Assert.True(Math.Abs(actual.x - x) < 0.01 && Math.Abs(actual.y - y) < 0.01 && Math.Abs(actual.z - z) < 0.01, $"expected ({x}, {y}, {z}), was {actual}");
    }
}
