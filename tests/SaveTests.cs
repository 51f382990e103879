/*
 * Tests of the save, PinTu.xml: Xml, Reserve2, Out and WaitQuit.
 */
using System.IO;
using System.Linq;
using System.Xml;
using UnityEngine;
using Xunit;

public class SaveTests
{
    [Fact]
    public void TheFirstStartWritesAnEmptySaveAndLaterStartsKeepIt()
    {
        string save = Play.Fresh();
        // A fresh start writes the four lists in this order, with Scene1 as the newest level.
        XmlNode root = Play.Saved(".");
        Assert.Equal(new[] { "CompletedJigsawPuzzle", "UnfinishedJigsawPuzzle", "PaletteUpJigsawPuzzle", "NewScene" },
            root.ChildNodes.Cast<XmlNode>().Select(n => n.Name));
        Assert.Equal("Scene1", root.SelectSingleNode("NewScene").Attributes["Scene"].Value);
        // Once a save exists, loading Start again leaves the file exactly as it was.
        Play.Write("Scene4");
        string kept = File.ReadAllText(save);
        Play.Load("Start");
        Assert.Equal(kept, File.ReadAllText(save));
    }

    [Fact]
    public void TheReservesWriteWhatTheSceneHolds()
    {
        Play.Fresh(3);
        Play.Load("Scene1");
        // A drop with one quarter turn is saved below as Direction "2", one step past the 1 that
        // an unturned drop gives.
        Play.Drop("5", 8, 1);
        Transform loose = Play.Find("24").transform;
        Play.Camera.GetComponent<Reserve2>().thisReserve2();
        XmlNodeList saved = Play.Saved("UnfinishedJigsawPuzzle").ChildNodes;
        Assert.Equal(loose.childCount, saved.Count);
        for (int i = 0; i < saved.Count; i++)
        {
            Transform piece = loose.GetChild(i);
            string[] values = "name px py pz rx ry rz rw Material".Split(' ').Select(a => saved[i].Attributes[a].Value).ToArray();
            Assert.Equal(new[] { piece.name, piece.position.x.ToString(), piece.position.y.ToString(), piece.position.z.ToString(),
                piece.rotation.x.ToString(), piece.rotation.y.ToString(), piece.rotation.z.ToString(), piece.rotation.w.ToString(),
                piece.name.Length < 3 ? "Scene1" : piece.GetChild(1).GetComponent<Renderer>().material.name.Replace(" (Instance)", "") }, values);
        }
        XmlNode placed = Play.Saved("PaletteUpJigsawPuzzle").ChildNodes.Cast<XmlNode>().Single();
        Assert.Equal(new[] { "5", "8", "2", "Scene1" }, "name WeiZhi Direction Material".Split(' ').Select(a => placed.Attributes[a].Value));

        Play.Write("Scene2");
        Play.Load("Scene0");
        Transform completed = Play.Find("CompletedJigsawPuzzle").transform;
        GameObject puzzle = Object.Instantiate(Resources.Load("Prefabs/JigsawPuzzle/1") as GameObject);
        puzzle.name = "Scene1";
        puzzle.transform.parent = completed;
        puzzle.transform.position = new Vector3(1, 2, 3);
        puzzle.transform.rotation = Quaternion.Euler(0, 90, 0);
        // thisReserve1 writes a finished puzzle as a Hua1 entry; its name, position and rotation y
        // are checked here.
        Play.Camera.GetComponent<Reserve2>().thisReserve1();
        XmlNode hua = Play.Saved("CompletedJigsawPuzzle/Hua1");
        Assert.Equal(new[] { "Scene1", "1", "2", "3", puzzle.transform.rotation.y.ToString() },
            "name px py pz ry".Split(' ').Select(a => hua.Attributes[a].Value));
    }

    [Fact]
    public void TheAutosaveWritesEveryFiveMinutesButNotWhileAPieceIsHeld()
    {
        Play.Fresh();
        Play.Load("Scene1");
        // Nothing is written after 299 seconds; within 61 more frames the autosave stores 28 loose
        // entries, the 24 pieces plus the 4 GanRao.
        Play.Frames(299 * 60);
        Assert.Equal(0, Play.Saved("UnfinishedJigsawPuzzle").ChildNodes.Count);
        Play.Frames(61);
        Assert.Equal(28, Play.Saved("UnfinishedJigsawPuzzle").ChildNodes.Count);

        Play.Load("Scene1");
        Play.Find("24/3").transform.position = new Vector3(0, 0, 5);
        // The piece stays pressed through 301 seconds, and the save stays as Write left it, with
        // no loose entries.
        Play.Do("look 24/3", "press");
        Play.Write("Scene1");
        Play.Frames(301 * 60);
        Assert.Equal(0, Play.Saved("UnfinishedJigsawPuzzle").ChildNodes.Count);

        Play.Load("Scene0");
        Play.Frames(301 * 60);
        Assert.Equal(0, Play.Saved("CompletedJigsawPuzzle").ChildNodes.Count);
        // The hub's autosave did write: CompletedJigsawPuzzle, the first node that Write produced,
        // is now the root's last child, and it is empty.
        Assert.Equal("CompletedJigsawPuzzle", Play.Saved(".").LastChild.Name);
    }

    [Fact]
    public void OutSavesTheLevelOrTheHubAndFadesBack()
    {
        Play.Fresh();
        Play.Load("Scene1");
        // "out" in the newest level saves its 28 loose entries, then fades to Scene0 within 170
        // frames.
        Play.Do("out");
        Assert.Equal(28, Play.Saved("UnfinishedJigsawPuzzle").ChildNodes.Count);
        Play.Frames(170);
        Assert.Equal("Scene0", Play.Scene);

        Play.Write("Scene2");
        Play.Load("Scene1");
        // In an older level "out" still fades back, but no loose entries are saved.
        Play.Do("out");
        Assert.Equal(0, Play.Saved("UnfinishedJigsawPuzzle").ChildNodes.Count);
        Play.Frames(170);
        Assert.Equal("Scene0", Play.Scene);

        Play.Write("Scene2", "", "", Play.Completed("Scene1", Vector3.one));
        Play.Load("Scene0");
        Play.Find("CompletedJigsawPuzzle/Scene1").transform.position = new Vector3(4, 0, 0);
        // In the hub "out" saves the finished puzzle where it is now, px 4.
        Play.Do("out");
        Assert.Equal("4", Play.Saved("CompletedJigsawPuzzle/Hua1").Attributes["px"].Value);
    }

    [Fact]
    public void TheQuitDialogSavesAndQuitsOrHides()
    {
        Play.Fresh();
        Play.Load("Scene0");
        // NoQuit removes the dialog without quitting.
        Play.Do("look QuitDialog/NoQuit", "press");
        Assert.Null(Play.Find("QuitDialog"));
        Assert.False(Application.quitting);

        Play.Write("Scene2", "", "", Play.Completed("Scene1", Vector3.one));
        Play.Load("Scene0");
        Play.Find("CompletedJigsawPuzzle/Scene1").transform.position = new Vector3(4, 0, 0);
        // Quit sets the quit flag and saves the finished puzzle's moved position first.
        Play.Do("look QuitDialog/Quit", "press");
        Assert.True(Application.quitting);
        Assert.Equal("4", Play.Saved("CompletedJigsawPuzzle/Hua1").Attributes["px"].Value);
    }
}
