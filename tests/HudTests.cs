/*
 * Loads level 7 and, after 60 frames, expects zero points, a three-second clock and the first
 * meter image.
 */
using UnityEngine;
using Xunit;

public class HudTests : Play
{
    [Fact]
    public void HudShowsPointsTimeAndMeter()
    {
        Start();
        Run("frames 60");
        Assert.Contains("POINT: 0", GUI.drawn);
        Assert.Contains("TIME: 00:00:03", GUI.drawn);
        Assert.Contains("meter_1", GUI.drawn);
    }
}
