/*
 * The tests' host: the example's assets and scenes, a save folder of each test's own, frames, the
 * player's input as the example gives it, and saves written as the game writes them.
 */
using System;
using System.IO;
using System.Linq;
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

    /// <summary>Points the save at a new empty folder and loads "Start", whose Xml makes PinTu.xml.</summary>
    public static string Fresh(int seed = 1)
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory("pintu").FullName;
        Application.quitting = false;
        UnityEngine.Random.InitState(seed);
        Load("Start");
        return Path.Combine(Application.persistentDataPath, "PinTu.xml");
    }

    /// <summary>Loads a scene and runs its first frame.</summary>
    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
        Engine.Frame();
    }

    public static string Scene => SceneManager.GetActiveScene().name;

    public static void Frames(int count)
    {
        Program.Act("wait " + count);
    }

    /// <summary>The example's actions, each followed by one frame.</summary>
    public static void Do(params string[] actions)
    {
        foreach (string action in actions)
        {
            Program.Act(action);
            Engine.Frame();
        }
    }

    public static GameObject Find(string path) => GameObject.Find(path);
    public static GameObject Camera => UnityEngine.Camera.main.gameObject;
    public static string Slot(int slot) => "Board/PuzzlePanel/Slots/" + slot;

    public static XmlNode Saved(string node)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(Path.Combine(Application.persistentDataPath, "PinTu.xml"));
        return doc.SelectSingleNode("Root/" + node);
    }

    /// <summary>Writes PinTu.xml as Xml and Reserve2 write it.</summary>
    public static void Write(string newScene, string loose = "", string board = "", string completed = "")
    {
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "PinTu.xml"),
            $"<Root><CompletedJigsawPuzzle>{completed}</CompletedJigsawPuzzle><UnfinishedJigsawPuzzle>{loose}</UnfinishedJigsawPuzzle>"
            + $"<PaletteUpJigsawPuzzle>{board}</PaletteUpJigsawPuzzle><NewScene Scene=\"{newScene}\" /></Root>");
    }

    /// <summary>A saved loose piece, turned 45 degrees.</summary>
    public static string Loose(string name, Vector3 at, string material = "Scene1")
    {
        Quaternion r = Quaternion.Euler(0, 180, 45);
        return $"<P name=\"{name}\" px=\"{at.x}\" py=\"{at.y}\" pz=\"{at.z}\" rx=\"{r.x}\" ry=\"{r.y}\" rz=\"{r.z}\" rw=\"{r.w}\" Material=\"{material}\" />";
    }

    /// <summary>A saved finished puzzle, as Reserve2.thisReserve1 writes it.</summary>
    public static string Completed(string name, Vector3 at) => Loose(name, at).Replace("<P ", "<Hua1 ");

    /// <summary>Saved board pieces: piece n in slot n facing up, for each n given.</summary>
    public static string Board(params int[] slots)
    {
        return string.Concat(slots.Select(n => $"<P name=\"{n}\" WeiZhi=\"{n}\" Direction=\"1\" Material=\"Scene1\" />"));
    }

    /// <summary>Moves a loose piece in front of a slot, turned a number of quarters, and drags it there.</summary>
    public static void Drop(string piece, int slot, int turn = 0)
    {
        Transform moved = Find("24/" + piece).transform;
        moved.position = Find(Slot(slot)).transform.position * 0.6f;
        moved.rotation = Quaternion.Euler(0, 180, 45 + 90 * turn);
        Do("look 24/" + piece, "press");
        Frames(15);
        Do("look " + Slot(slot), "release");
    }

    /// <summary>Presses and releases Fire1 at once, then waits out the click time.</summary>
    public static void Click(string path)
    {
        Do("look " + path, "press", "release");
        Frames(15);
    }
}
