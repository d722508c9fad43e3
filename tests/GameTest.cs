using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game as the example does, from a fresh install.</summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Game_Manager.Instance.currentLevel = 0;
        Game_Manager.Instance.mode = 0;
        Game_Manager.Instance.volume = false;
        Time.timeScale = 1;
        AudioListener.pause = false;
        Console.SetOut(output);
        Program.Start();
    }

    protected string Output => output.ToString();

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    /// <summary>From the menu into a level; levels above the first launch's three are unlocked first.</summary>
    protected static void PlayLevel(int level, string mode = "Normal_Mode")
    {
        if (level > 3)
            PlayerPrefs.SetInt("Unlocks", level);
        Run("click MainMenu " + mode, "wait 0.3", "click LevelSelection Level " + level, "wait 2.5");
    }
}
