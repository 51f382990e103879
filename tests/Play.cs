/*
 * The tests' host: the example's assets and scenes, a save folder of each test's own, frames and
 * the player's input as the example gives them.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    static Play()
    {
        Scenes.Setup();
        Console.SetOut(TextWriter.Null);
    }

    /// <summary>Points the save at a new empty folder and loads an empty scene.</summary>
    public static string Fresh(int seed = 1)
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory("pintu").FullName;
        Application.quitting = false;
        UnityEngine.Random.InitState(seed);
        Load("Empty");
        return Application.persistentDataPath;
    }

    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    public static void Frames(int count)
    {
        Program.Act("wait " + count);
    }

    public static void Do(params string[] actions)
    {
        foreach (string action in actions)
        {
            Program.Act(action);
            Engine.Frame();
        }
    }
}
