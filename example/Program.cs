/*
 * The example: does Unity's part over the engine stand-in. It loads the scene "Start", runs frames
 * of 1/60 s and takes the player's actions from standard input, one a line, each followed by one
 * frame. Arguments: the folder of PinTu.xml, then a seed for the scatter.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            Application.persistentDataPath = args[0];
        }
        if (args.Length > 1)
        {
            UnityEngine.Random.InitState(int.Parse(args[1]));
        }
        Directory.CreateDirectory(Application.persistentDataPath);
        SceneManager.sceneLoaded += scene => Console.WriteLine("Scene loaded: " + scene.name);
        Scenes.Setup();
        SceneManager.LoadScene("Start");
        Engine.Frame();
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Act(line);
            Engine.Frame();
        }
    }

    /// <summary>One action of the player: look PATH, press, release, out, or wait N (N more frames).</summary>
    public static void Act(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        switch (words[0])
        {
            case "look":
                Camera.main.transform.LookAt(GameObject.Find(words[1]).transform);
                break;
            case "press":
            case "release":
                Input.Press("Fire1", words[0] == "press");
                break;
            case "out":
                Camera.main.GetComponent<Out>().OutOut();
                break;
            case "wait":
                for (int i = int.Parse(words[1]); i > 0 && !Application.quitting; i--)
                {
                    Engine.Frame();
                }
                break;
        }
    }
}
