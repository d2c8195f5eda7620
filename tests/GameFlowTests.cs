/*
 * Drives whole levels through Play's text commands and then checks the statics and drawn labels
 * for the game's flow: pausing and resuming, muting across a restart, restarting and leaving for
 * the menu, the meter running out to game over, and the score card's totals, high score, buttons
 * and messages. Each test begins with Start, which resets what outlives a level load and loads
 * level 7.
 */
using UnityEngine;
using Xunit;

/// <summary>Pause menu, mute, restart, shrinking to game over and the score card.</summary>
public class GameFlowTests : Play
{
    /// <summary>
    /// Returns the HUD clock's label, or null when no drawn text starts with "TIME: ".
    /// </summary>
    static string TimeBox()
    {
        return GUI.drawn.Find(text => text.StartsWith("TIME: "));
    }

    [Fact]
    public void PauseFreezesAndResumeOrPlayGoesBack()
    {
        Start();
        Run("frames 30", "click icon_pause");
        Assert.Equal(0f, Time.timeScale);
        foreach (string button in new[] { "menu", "mute", "restart", "resume" })
            Assert.Contains(button, GUI.drawn);
        // The clock text is kept so the test can show that 40 paused frames leave it unchanged.
        string paused = TimeBox();
        Run("frames 40");
        Assert.Equal(paused, TimeBox());
        Run("click resume", "frames 40");
        // Resume restores a time scale of 1.5, not 1.
        Assert.Equal(1.5f, Time.timeScale);
        Assert.NotEqual(paused, TimeBox());
        // The play icon on the pause menu also resumes, and the menu's buttons are no longer
        // drawn.
        Run("click icon_pause", "click icon_play");
        Assert.Equal(1.5f, Time.timeScale);
        Assert.DoesNotContain("resume", GUI.drawn);
    }

    [Fact]
    public void MuteHoldsAcrossRestartAndUnmuteTurnsSoundBackOn()
    {
        Start();
        Run("click icon_pause", "click mute");
        Assert.True(AudioListener.pause);
        Assert.Equal(1.5f, Time.timeScale);
        // After restart reloads the level, the pause menu offers unmute instead of mute, so the
        // mute flag outlives the load.
        Run("click icon_pause", "click restart", "click icon_pause");
        Assert.Contains("unmute", GUI.drawn);
        Assert.DoesNotContain("mute", GUI.drawn);
        Run("click unmute");
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void RestartStartsAfreshAndMenuLoadsTheMenu()
    {
        Start();
        // One pede hit scores 10 points.
        Run("hit pede", "frames 20");
        Assert.Equal(10, point_monitor.POINT);
        Run("click icon_pause", "click restart");
        Assert.Equal(7, Engine.level);
        Assert.Contains("POINT: 0", GUI.drawn);
        Assert.Equal("TIME: 00:00:00", TimeBox());
        // A reload empties the meter as well as the points and the clock.
        Assert.Equal(0f, GUI_draw.SCALE);
        Run("click icon_pause", "click menu");
        Assert.Equal(0, Engine.level);
    }

    [Fact]
    public void UnfedTornadoShrinksAfterTwentySecondsToGameOver()
    {
        Start();
        // 60 frames show 00:00:03, so the clock counts 20 frames a second, and frame 400 is the
        // twentieth second. That is the first frame in which the unfed meter falls below zero.
        Run("frames 399");
        Assert.Equal(0f, GUI_draw.SCALE);
        Run("frames 1");
        Assert.True(GUI_draw.SCALE < 0);
        // Game over is asked for in that frame, but LoadLevel only takes effect after the frame
        // ends, so level 2 shows one frame later.
        Assert.Equal(7, Engine.level);
        Run("frames 1");
        Assert.Equal(2, Engine.level);
    }

    [Fact]
    public void ScoreCardTotalsAndKeepsTheHighScore()
    {
        Start();
        Run("hit pede");
        // The two stars are set directly instead of being earned.
        GUI_draw.STAR_COUNT = 2;
        Run("frames 420");
        Assert.Equal(2, Engine.level);
        Assert.Contains("TIME: 00:00:20", GUI.drawn);
        Assert.Contains("SCORE: 10", GUI.drawn);
        Assert.Contains("STARS : 2 X ", GUI.drawn);
        // 10 points, 2 stars and a 20-second run total 2030. That total is saved as the high
        // score, because Start reset it to 0.
        Assert.Contains("TOTAL SCORE :2030", GUI.drawn);
        Assert.Contains("highscore", GUI.drawn);
        Assert.Equal(2030, PlayerPrefs.GetInt("HighScore"));

        // With a higher score already saved, the next frame keeps it and no longer draws the
        // highscore label.
        PlayerPrefs.SetInt("HighScore", 5000);
        Run("frames 1");
        Assert.Equal(5000, PlayerPrefs.GetInt("HighScore"));
        Assert.DoesNotContain("highscore", GUI.drawn);

        // Each button leaves the card (PLAY goes to 7, MENU to 0, SUBMiT to 6), so load 2 reopens
        // it between clicks.
        Run("click PLAY");
        Assert.Equal(7, Engine.level);
        Run("load 2", "click MENU");
        Assert.Equal(0, Engine.level);
        Run("load 2", "click SUBMiT");
        Assert.Equal(6, Engine.level);
    }

    [Fact]
    public void ScoreCardMessageFollowsThePointBands()
    {
        // choose_quote reads point_monitor.POINT directly, so a bare card works without a level.
        // The pairs straddle band edges such as 2999 and 5000, or 100000 and 100001.
        GUI_Score_card card = new GUI_Score_card();
        int[] points = { 0, 2999, 5000, 12000, 55000, 100000, 100001 };
        string[] messages = { "Run Run..!!", "more POINTs more..yeph !!", "well played!", "warriors never die!", "twister king!", "this is game tornado!", "hats off!!" };
        for (int i = 0; i < points.Length; i++)
        {
            point_monitor.POINT = points[i];
            Assert.Equal(messages[i], card.choose_quote());
        }
    }
}
