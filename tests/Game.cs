using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts level1 as the example starts it, on fresh settings, and feeds it host commands; returns
/// what was printed.
/// </summary>
public static class Game
{
    /// <summary>
    /// Settings, character, enemy counter and seed are reset first so every test starts alike;
    /// these are statics, hence no parallel tests.
    /// </summary>
    public static string Play(string commands, Action before = null)
    {
        PlayerPrefs.DeleteAll();
        CharacterManager.setCurrentCharacter(CharacterManager.Character.normal);
        MapPooledRandom.sLastEnemyNum = 0;
        // A fixed seed makes the fragment rolls repeat from run to run.
        UnityEngine.Random.seed = 3;
        if (before != null) before();
        return Then(commands, true);
    }

    /// <summary>Goes on in the level already loaded.</summary>
    public static string Then(string commands, bool start = false)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // Debug output and host commands print to the console; the finally restores it even when a
        // command throws.
        Console.SetOut(output);
        try
        {
            if (start) Program.Start();
            foreach (string line in commands.Split('\n')) Program.Execute(line);
        }
        finally
        {
            Console.SetOut(console);
        }
        string printed = output.ToString();
        // Any printed "exception" or "? " fails the test.
        Assert.DoesNotContain("exception", printed);
        Assert.DoesNotContain("? ", printed);
        return printed;
    }

    public static GameObject Find(string name)
    {
        return Engine.FindAny(name);
    }

    public static T Get<T>(string name) where T : Component
    {
        return Find(name).GetComponent<T>();
    }

    public static GameManager Manager { get { return GameCommonVar.getGameManager(); } }
    public static IslandHealthy Health { get { return GameCommonVar.getCharacterHealth(); } }
}
