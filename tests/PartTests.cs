/*
 * Tests of 002_part: DeadTime and Logic.
 */
using UnityEngine;
using Xunit;

public class PartTests
{
    [Fact]
    public void DeadTimeRemovesItsObjectAfterItsTime()
    {
        GameObject effect = new GameObject("TeXiao1");
        effect.SetActive(false);
        effect.AddComponent<DeadTime>().deadTime = 0.5f;
        effect.SetActive(true);
        Play.Frames(29);
        Assert.True(effect != null);
        Play.Frames(2);
        Assert.True(effect == null);
    }
}
