/*
 * Tests of the splash and the hub, and of the fades between scenes: LinkScene00, CreatePuzzle,
 * Scene0LinkScene, LoadCompletedJigsawPuzzle, LinkScene and StartGradualChange.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HubTests
{
    [Fact]
    public void TheSplashFadesWhiteInAndOutThenLoadsTheHub()
    {
        Play.Fresh();
        Image splash = Play.Find("Splash").GetComponent<Image>();
        // At 165 frames the splash Image is near its peak: red is 1 and alpha is above 0.98, so it
        // is white and almost opaque.
        Play.Frames(165);
        Assert.True(splash.color.a > 0.98f && splash.color.r == 1);
        // After another 200 frames the scene is still Start, and 4 more load Scene0, so the load
        // must fall inside that short window once the fade out ends.
        Play.Frames(200);
        Assert.Equal("Start", Play.Scene);
        Play.Frames(4);
        Assert.Equal("Scene0", Play.Scene);
    }

    [Fact]
    public void TheHubShowsTheFinishedPuzzlesAndTheNextLevelOrTheTrophy()
    {
        Play.Fresh();
        // The save names Scene3 as the newest level, gives it two board entries, piece 5 in slot 9
        // with Direction 2 and GanRao8 in slot 1, and records finished Scene1 and Scene2 at set
        // positions.
        Play.Write("Scene3", "", "<P name=\"5\" WeiZhi=\"9\" Direction=\"2\" /><P name=\"GanRao8\" WeiZhi=\"1\" Direction=\"1\" />",
            Play.Completed("Scene1", new Vector3(-2, 1, 3)) + Play.Completed("Scene2", new Vector3(0, 0, -3)));
        Play.Load("Scene0");
        Transform second = Play.Find("CompletedJigsawPuzzle/Scene2").transform;
        Assert.True(Play.Find("CompletedJigsawPuzzle/Scene1").transform.position == new Vector3(-2, 1, 3));
        Assert.True(second.position == new Vector3(0, 0, -3));
        Assert.Equal("Scene2 (Instance)", second.GetChild(0).GetComponent<Renderer>().material.name);
        // The hub shows the newest level's board under LinkMod, with each saved entry found at
        // Slots/WeiZhi/name and keeping its Direction.
        Transform piece = Play.Find("LinkMod/Scene3/Slots/9/5").transform;
        Assert.Equal(2, piece.GetComponent<Direction>().DirectionMod);
        Assert.Equal("Scene3 (Instance)", piece.GetChild(1).GetComponent<Renderer>().material.name);
        Assert.NotNull(Play.Find("LinkMod/Scene3/Slots/1/GanRao8"));
        Assert.Null(Play.Find("JiangBei"));

        // With NewScene at Scene16 and nothing else saved, the hub shows JiangBei and LinkMod is
        // left with no children.
        Play.Write("Scene16");
        Play.Load("Scene0");
        Assert.NotNull(Play.Find("JiangBei"));
        Assert.Equal(0, Play.Find("LinkMod").transform.childCount);
    }

    [Fact]
    public void ClickingThePanelSavesAndFadesIntoItsLevelOnlyOnceTheBlackIsFull()
    {
        Play.Fresh();
        Play.Write("Scene2", "", "", Play.Completed("Scene1", new Vector3(0, 0, 1)));
        Play.Load("Scene0");
        // Moving the finished puzzle before the press checks that the press saves the hub as it is
        // now: the saved py becomes "2".
        Play.Find("CompletedJigsawPuzzle/Scene1").transform.position = new Vector3(0, 2, 2);
        Play.Do("look LinkMod/Scene2", "press");
        Assert.Equal("2", Play.Saved("CompletedJigsawPuzzle/Hua1").Attributes["py"].Value);
        // The level must not load during the 165 frames of fade to black; it loads within the next
        // 3.
        Play.Frames(165);
        Assert.Equal("Scene0", Play.Scene);
        Play.Frames(3);
        Assert.Equal("Scene2", Play.Scene);
    }

    [Fact]
    public void AFinishedPuzzleHeldComesNearAndLoadsItsLevelAndAClickPutsItBack()
    {
        string save = Play.Fresh();
        Play.Write("Scene2", "", "", Play.Completed("Scene1", new Vector3(0, 0, 1)));
        Play.Load("Scene0");
        // A press and release at once leaves the finished puzzle where it was, under
        // CompletedJigsawPuzzle.
        Play.Click("CompletedJigsawPuzzle/Scene1");
        Assert.NotNull(Play.Find("CompletedJigsawPuzzle/Scene1"));

        Play.Do("look CompletedJigsawPuzzle/Scene1", "press");
        Transform puzzle = Play.Find("Main Camera/MiaoZhun/OldScene/Scene1").transform;
        GameObject loading = puzzle.GetChild(2).GetChild(0).gameObject;
        Play.Frames(20);
        // While held, the puzzle closes in on the world origin: 0.5 to 0.8 away after 20 frames
        // with the loading image hidden, then 0.45 to 0.5 after 15 more with the image shown and
        // filling.
        Assert.InRange(Vector3.Distance(puzzle.position, Vector3.zero), 0.5f, 0.8f);
        Assert.False(loading.activeSelf);
        Play.Frames(15);
        Assert.InRange(Vector3.Distance(puzzle.position, Vector3.zero), 0.45f, 0.5f);
        Assert.True(loading.activeSelf && loading.GetComponent<Image>().fillAmount > 0);
        Play.Frames(125);
        Assert.Equal("Scene1", Play.Find("Main Camera/LinkSceneObj/Fade").GetComponent<LinkScene>().LoadOldScene);
        Assert.Equal("Scene1", Play.Saved("CompletedJigsawPuzzle").ChildNodes[0].Attributes["name"].Value);
        // Backdating the file and running one frame proves that nothing writes the save again once
        // LoadOldScene is set.
        File.SetLastWriteTimeUtc(save, System.DateTime.UnixEpoch);
        Play.Frames(1);
        Assert.Equal(System.DateTime.UnixEpoch, File.GetLastWriteTimeUtc(save));
        Play.Frames(169);
        Assert.Equal("Scene1", Play.Scene);
    }

    [Fact]
    public void ALevelFadesInFromBlackAndItsLinkSceneGoesBackToTheHub()
    {
        Play.Fresh();
        Play.Load("Scene1");
        GameObject fade = Play.Find("Main Camera/Canvas/Fade");
        Color black = fade.GetComponent<Image>().color;
        // Alpha is just below 1 on the first frame, so the fade from black has already begun.
        Assert.True(black.r == 0 && black.a > 0.99f && black.a < 1);
        Play.Frames(202);
        Assert.False(fade.activeSelf);
        Assert.True(fade.GetComponent<LinkScene>().enabled);

        // Turning the fade object back on runs the fade out: the scene is still Scene1 after 166
        // frames and Scene0 after 168.
        fade.SetActive(true);
        Play.Frames(166);
        Assert.Equal("Scene1", Play.Scene);
        Play.Frames(2);
        Assert.Equal("Scene0", Play.Scene);
    }
}
