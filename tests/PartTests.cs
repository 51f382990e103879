/*
 * Tests of 002_part: DeadTime and Logic.
 */
using UnityEngine;
using Xunit;

public class PartTests
{
    [Fact]
    public void LogicShowsTheFirstSkyThenCyclesThemAndEscapeFreesTheCursor()
    {
        Play.Load("Empty");
        GameObject sky = new GameObject("Sky");
        // The object is kept inactive while its fields are set, so Logic finds skies and
        // skyNameGuiText in place when it is activated.
        sky.SetActive(false);
        Logic logic = sky.AddComponent<Logic>();
        logic.skies = new[] { new Material("Day"), new Material("Dusk"), new Material("Night") };
        logic.skyNameGuiText = sky.AddComponent<GUIText>();
        sky.SetActive(true);
        Play.Frames(1);
        Assert.Equal(("Day", "Day", false, true), (RenderSettings.skybox.name, logic.skyNameGuiText.text, Cursor.visible, Screen.lockCursor));
        foreach (string next in new[] { "Dusk", "Night", "Day" })
        {
            // Jump and Fire1 both advance the sky, and after Night it wraps round to Day.
            Input.Press(next == "Night" ? "Jump" : "Fire1", true);
            Play.Frames(1);
            Assert.Equal((next, next), (RenderSettings.skybox.name, logic.skyNameGuiText.text));
        }
        Input.Press("escape", true);
        Play.Frames(1);
        Assert.Equal((true, false), (Cursor.visible, Screen.lockCursor));
    }

    [Fact]
    public void DeadTimeRemovesItsObjectAfterItsTime()
    {
        GameObject effect = new GameObject("TeXiao1");
        effect.SetActive(false);
        // Half a second is 30 frames at the 60 frames a second the autosave test counts, so the
        // object survives 29 frames and is gone after 31.
        effect.AddComponent<DeadTime>().deadTime = 0.5f;
        effect.SetActive(true);
        Play.Frames(29);
        Assert.True(effect != null);
        Play.Frames(2);
        Assert.True(effect == null);
    }
}
