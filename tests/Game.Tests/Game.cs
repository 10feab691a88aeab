using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes with typed commands and gives what the player would see.</summary>
static class Game
{
    static Game() { Scenes.Register(); Program.SavedSettings(); }

    public static void Load(string scene)
    {
        Time.timeScale = 1;
        Input.ResetInputAxes();
        Engine.Load(scene);
    }

    /// <summary>Runs the commands; returns what they printed, device lines included.</summary>
    public static string Do(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string c in commands) output.Write(Program.Command(c.Split(' ')));
        }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>The story level past its start screen and camera travel, in game.</summary>
    public static void Play(string scene = "LevelStory")
    {
        Load(scene);
        Do("wait 5.1", "press A_Button", "wait 3");
        Assert.Equal(LevelComponents.CurrentStateLevel.InGame, Level.StateofCurrentLevel);
    }

    public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    public static GameObject Obj(string name) { return GameObject.Find(name); }
    /// <summary>Knocks an enemy out, as a killing blow does.</summary>
    public static void KO(string enemy) { Obj(enemy).GetComponent<Enemy_Script>().RagdollHit(); }
    public static LevelComponents Level { get { return Find<LevelComponents>(); } }
    public static MainCharacterComponents Player { get { return Find<MainCharacterComponents>(); } }
    public static Quest TheQuest { get { return Find<Quest>(); } }
}
