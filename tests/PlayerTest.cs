using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine is one shared state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the player anew in MainMenu, with nothing saved, and plays through its commands.
/// </summary>
public abstract class PlayerTest
{
    static readonly string prefs = Path.GetTempFileName();

    protected PlayerTest()
    {
        PlayerPrefs.file = prefs;
        PlayerPrefs.DeleteAll();
        Program.Start();
    }

    protected static string Do(params string[] commands)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (string command in commands)
        {
            Program.Command(command);
        }
        return output.ToString();
    }

    protected static bool Shown(string name)
    {
        return Do("look").Split('\n').Any(line => line.Trim().Split(' ')[0] == name);
    }

    protected static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    protected static int Count(string text, string part)
    {
        return text.Split(part).Length - 1;
    }
}
