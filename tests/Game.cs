using System;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the host example's scenes with typed commands, as a player would.
/// </summary>
public static class Game
{
    /// <summary>Starts the program and plays the level from the main menu at that difficulty.</summary>
    public static string Level(int difficulty = 0)
    {
        Host.Start();
        return Play("pick Difficulty " + difficulty, "click Play", "wait 0.1");
    }

    public static string Play(params string[] commands)
    {
        return string.Concat(commands.Select(Host.Run));
    }

    /// <summary>Plays frame by frame until the condition holds (or the seconds run out) and returns what was seen and heard.</summary>
    public static string Until(Func<bool> condition, float seconds = 40f)
    {
        string output = Frames(condition, seconds);
        Assert.True(condition(), "timed out: " + output);
        return output;
    }

    /// <summary>Plays that long and returns what was seen and heard, frame by frame.</summary>
    public static string Watch(float seconds)
    {
        return Frames(() => false, seconds);
    }

    static string Frames(Func<bool> done, float seconds)
    {
        var output = new StringBuilder();
        for (int frame = 0; frame < seconds * 60 && !done(); frame++)
        {
            output.Append(Host.Run("wait 0.01"));
        }
        return output.ToString();
    }

    public static T[] All<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>();
    }

    public static int Count(string output, string line)
    {
        return output.Split('\n').Count(l => l.StartsWith(line));
    }
}
