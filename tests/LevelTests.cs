/*
 * Tests of a level: CreatePinTu, DetectionAndMov, PinBanAction, Victory and initScene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// A property, so each use searches again and finds the object named 24 in the scene loaded
    /// most recently.
    /// </summary>
    static Transform Loose => Play.Find("24").transform;

    [Fact]
    public void InitSceneEnablesVictoryAndReserveFromTheNewestLevelOn()
    {
        Play.Fresh();
        Play.Load("Scene1");
        // The fresh save names Scene1 as newest, so both components are on; once Scene2 is newest,
        // replaying Scene1 turns both off.
        Assert.True(Play.Camera.GetComponent<Victory>().enabled && Play.Camera.GetComponent<Reserve2>().enabled);
        Play.Write("Scene2");
        Play.Load("Scene1");
        Assert.False(Play.Camera.GetComponent<Victory>().enabled || Play.Camera.GetComponent<Reserve2>().enabled);
    }

    [Fact]
    public void ANewLevelScattersThePiecesNotOnTheBoardAndTheDistractors()
    {
        // Seed 7 fixes the random scatter, so the distances checked below come out the same on
        // every run.
        Play.Fresh(7);
        SceneManager.LoadScene("Scene1");
        // Only one frame runs here, unlike Play.Load's two, so FanWeiGeShu and a piece in slot 7
        // are in place before the frame that the assertions show does the scatter.
        Engine.Frame();
        Play.Camera.GetComponent<CreatePinTu>().FanWeiGeShu = new[] { 14, 13 };
        GameObject placed = Object.Instantiate(Resources.Load("Prefabs/PinTu24/7") as GameObject);
        placed.name = "7";
        placed.transform.parent = Play.Find(Play.Slot(7)).transform;
        Engine.Frame();

        Transform[] pieces = Enumerable.Range(0, Loose.childCount).Select(Loose.GetChild).ToArray();
        // Names shorter than 3 characters are the numbered pieces, sorted as numbers; 23 are
        // expected, 1 to 24 without the 7 already on the board.
        string[] names = pieces.Select(p => p.name).Where(n => n.Length < 3).OrderBy(int.Parse).Select(n => n).ToArray();
        Assert.Equal(Enumerable.Range(1, 24).Where(n => n != 7).Select(n => n.ToString()), names);
        Assert.Equal(4, pieces.Count(p => p.name.StartsWith("GanRao")));
        foreach (Transform piece in pieces)
        {
            string material = piece.GetChild(1).GetComponent<Renderer>().material.name;
            // Numbered pieces compare their first 17 characters with "Scene1 (Instance)", which is
            // exactly 17 long; GanRao pieces compare their first 5 with "CuoWu", so any CuoWu
            // material passes.
            Assert.Equal(piece.name.Length < 3 ? "Scene1 (Instance)" : "CuoWu", material.Substring(0, piece.name.Length < 3 ? 17 : 5));
            // Every scattered piece lies 5 to 8 units from the origin, with 0.001 of slack at each
            // end.
            Assert.InRange(Vector3.Distance(piece.position, Vector3.zero), 4.999f, 8.001f);
        }
    }

    [Fact]
    public void ASavedLevelComesBackAsItWasSaved()
    {
        Play.Fresh();
        Play.Write("Scene1", Play.Loose("3", new Vector3(1, 2, -6)) + Play.Loose("GanRao5", new Vector3(-5, 0, 1), "CuoWu2"),
            "<P name=\"4\" WeiZhi=\"10\" Direction=\"3\" Material=\"Scene1\" /><P name=\"GanRao8\" WeiZhi=\"1\" Direction=\"1\" Material=\"CuoWu1\" />");
        Play.Load("Scene1");

        // Only the two saved loose pieces appear, so a saved level is not scattered anew.
        Assert.Equal(2, Loose.childCount);
        Transform piece = Play.Find("24/3").transform, distractor = Play.Find("24/GanRao5").transform;
        Assert.True(piece.position == new Vector3(1, 2, -6));
        Assert.True(piece.forward == Quaternion.Euler(0, 180, 45) * new Vector3(0, 0, 1));
        Assert.Equal("Scene1 (Instance)", piece.GetChild(1).GetComponent<Renderer>().material.name);
        Assert.Equal("CuoWu2 (Instance)", distractor.GetChild(1).GetComponent<Renderer>().material.name);
        Transform placed = Play.Find(Play.Slot(10) + "/4").transform;
        // Board entries come back tagged PinBanShang, sitting on the slot's position, and
        // Direction 3 shows as a local z angle of 180 degrees.
        Assert.Equal(("PinBanShang", 3), (placed.tag, placed.GetComponent<Direction>().DirectionMod));
        Assert.True(placed.position == Play.Find(Play.Slot(10)).transform.position);
        Assert.Equal(180, placed.localRotation.eulerAngles.z, 2);
        Assert.Equal("CuoWu1 (Instance)", Play.Find(Play.Slot(1) + "/GanRao8").transform.GetChild(1).GetComponent<Renderer>().material.name);
    }

    [Fact]
    public void APieceIsDroppedInAFreeSlotTurnedWithAClickAndSentBackOverTheSky()
    {
        Play.Fresh();
        Vector3 behind = new Vector3(0, 0, -6);
        Play.Write("Scene1", Play.Loose("1", behind) + Play.Loose("2", behind) + Play.Loose("8", behind));
        Play.Load("Scene1");

        // Dropped with no turn, the piece lands facing up, with Direction 1.
        Play.Drop("1", 1);
        Transform piece = Play.Find(Play.Slot(1) + "/1").transform;
        Assert.Equal(("PinBanShang", 1), (piece.tag, piece.GetComponent<Direction>().DirectionMod));
        // Each click turns the piece one step, 2, 3, 4 and then back to 1, and it stays in its
        // slot.
        foreach (int turned in new[] { 2, 3, 4, 1 })
        {
            Play.Click(Play.Slot(1) + "/1");
            Assert.Equal(turned, piece.GetComponent<Direction>().DirectionMod);
        }
        Assert.Equal(("PinBanShang", 1), (piece.tag, piece.GetComponent<Direction>().DirectionMod));

        // Turned a quarter, piece 2 is refused: slot 2 stays empty.
        Play.Drop("2", 2, 1);
        Assert.Equal(0, Play.Find(Play.Slot(2)).transform.childCount);
        Transform camera = Play.Camera.transform;
        // The camera is pitched 80 degrees up, and a refused piece goes back under 24 at exactly
        // three units along the camera's forward.
        camera.position = new Vector3(1, 2, 0);
        camera.rotation = Quaternion.Euler(-80, 0, 0);
        Play.Frames(1);
        Assert.Equal("24", Play.Find("24/2")?.transform.parent.name);
        Assert.True(Play.Find("24/2").transform.position == camera.position + camera.forward * 3);

        // A board piece pressed and dragged for 15 frames is taken off the board: on release it
        // returns under 24, tagged PinTu, three units ahead of the camera.
        Play.Do("look " + Play.Slot(1) + "/1", "press");
        camera.rotation = Quaternion.Euler(-80, 0, 0);
        Play.Frames(15);
        Play.Do("release");
        Assert.Equal(("24", "PinTu"), (piece.parent.name, piece.tag));
        Assert.True(piece.position == camera.position + camera.forward * 3);

        // Here the camera turns after the drag frames rather than before them, and the loose piece
        // still ends under 24 with tag PinTu.
        Play.Do("look 24/8", "press");
        Play.Frames(15);
        camera.rotation = Quaternion.Euler(-80, 0, 0);
        Play.Do("release");
        Assert.Equal(("24", "PinTu"), (Play.Find("24/8").transform.parent.name, Play.Find("24/8").tag));
    }

    [Fact]
    public void EveryPieceFacingUpFitsItsNeighboursAndATurnedOneDoesNot()
    {
        Play.Fresh();
        Play.Write("Scene1", Play.Loose("GanRao2", Vector3.zero, "CuoWu1"), Play.Board(Enumerable.Range(1, 24).ToArray()));
        Play.Load("Scene1");
        PinBanAction rule = Play.Camera.GetComponent<PinBanAction>();
        for (int n = 1; n <= 24; n++)
        {
            GameObject slot = Play.Find(Play.Slot(n));
            // Every piece 1 to 24 facing up in its own slot passes thisRitPosTag.
            Assert.True(rule.thisRitPosTag(slot, slot.transform.GetChild(0).gameObject), "piece " + n);
        }
        GameObject second = Play.Find(Play.Slot(2) + "/2");
        // Direction 2 on piece 2 makes thisRitPosTag fail, and LeiXing then gives the same value
        // for it as for the loose GanRao2.
        second.GetComponent<Direction>().DirectionMod = 2;
        Assert.False(rule.thisRitPosTag(Play.Find(Play.Slot(2)), second));
        Assert.Equal(rule.LeiXing(second), rule.LeiXing(Play.Find("24/GanRao2")));
    }

    [Fact]
    public void TheLastPieceWinsTheLevelAndOnlyARightBoardIsAWin()
    {
        Play.Fresh();
        string board = Play.Board(Enumerable.Range(1, 23).ToArray());
        Play.Write("Scene1", Play.Loose("24", Vector3.zero), board);
        Play.Load("Scene1");
        Victory victory = Play.Camera.GetComponent<Victory>();
        // With 23 of 24 pieces on the board, the level is not yet won.
        Assert.False(victory.isVictory());

        // Dropping the last piece plays the third AudioSource on Audio, turns DetectionAndMov off
        // and saves the win: Scene1 finished, Scene2 as newest, and both piece lists empty.
        Play.Drop("24", 24);
        Assert.True(Play.Find("Audio").GetComponents<AudioSource>()[2].isPlaying);
        Assert.False(Play.Camera.GetComponent<DetectionAndMov>().enabled);
        Assert.Equal("Scene1", Play.Saved("CompletedJigsawPuzzle/Scene").Attributes["name"].Value);
        Assert.Equal("Scene2", Play.Saved("NewScene").Attributes["Scene"].Value);
        Assert.Equal(0, Play.Saved("UnfinishedJigsawPuzzle").ChildNodes.Count + Play.Saved("PaletteUpJigsawPuzzle").ChildNodes.Count);
        GameObject last = Play.Find(Play.Slot(24) + "/24");
        // isVictory fails for a piece turned to Direction 2, and also for one facing up but
        // renamed GanRao24, so it checks both.
        last.GetComponent<Direction>().DirectionMod = 2;
        Assert.False(victory.isVictory());
        last.GetComponent<Direction>().DirectionMod = 1;
        last.name = "GanRao24";
        Assert.False(victory.isVictory());
        Play.Frames(170);
        Assert.Equal("Scene0", Play.Scene);

        // Scene1 is no longer the newest level, so its pieces are found loose under 24 instead of
        // on the saved board; the loop places them by hand.
        Play.Write("Scene2", Play.Loose("24", Vector3.zero), board);
        Play.Load("Scene1");
        for (int n = 1; n <= 23; n++)
        {
            GameObject piece = Play.Find("24/" + n);
            piece.transform.parent = Play.Find(Play.Slot(n)).transform;
            piece.GetComponent<Direction>().DirectionMod = 1;
        }
        Play.Drop("24", 24);
        Assert.True(Play.Find("Main Camera/Canvas/Fade").GetComponent<LinkScene>().enabled);
        // Winning an older level still starts the fade, but the save keeps its 23 board entries.
        Assert.Equal(23, Play.Saved("PaletteUpJigsawPuzzle").ChildNodes.Count);
        Play.Frames(170);
        Assert.Equal("Scene0", Play.Scene);
    }
}
