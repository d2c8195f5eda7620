/*
 * Draws the in-game HUD each frame: point and time boxes, a pause/play toggle, audio muting, a
 * four-band meter and star icons. It publishes TIME_TO_SCORE_BOARD and PAUSE as statics for the
 * score card and pause menu. It reads GUI_OnPause's statics to leave pause and to mute. The meter
 * is driven by UP, DOWN and OFFSET, which other code sets. scaling applies each request once per
 * frame and writes point_monitor.LEVEL from the band the meter lands in.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_draw : MonoBehaviour
{
    [NonSerialized]
    public static string TIME_TO_SCORE_BOARD;

    public GUISkin play_skin;

    public Texture icon_play;

    public Texture icon_pause;

    public Texture meter_1;

    public Texture meter_2;

    public Texture meter_3;

    public Texture meter_4;

    public Texture meter_bg;

    public Texture icon_star1;

    public Texture icon_star2;

    public Texture icon_star3;

    [NonSerialized]
    public static float SCALE;

    [NonSerialized]
    public static int STAR_COUNT;

    [NonSerialized]
    public static bool UP;

    [NonSerialized]
    public static bool DOWN;

    [NonSerialized]
    public static float OFFSET;

    public bool pause;

    public bool play;

    public bool flag;

    [NonSerialized]
    public static bool PAUSE;

    /// <summary>
    /// Starts the meter empty, in band 1.
    /// </summary>
    public virtual void Awake()
    {
        GUI_draw.SCALE = 0f;
    }

    /// <summary>
    /// A newly loaded scene never starts paused, even if it was loaded from the pause menu.
    /// </summary>
    public virtual void OnLevelWasLoaded(int level)
    {
        GUI_draw.PAUSE = false;
    }

    public virtual void OnGUI()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        GUI.skin = this.play_skin;
        GUI.skin.box.fontSize = 20;
        int points = point_monitor.POINT;
        GUI.Box(new Rect(Screen.width - 180, 100f, 160f, 30f), "POINT: " + points);
        GUI.DrawTexture(new Rect(40f, 160f, 30f, 360f), this.meter_bg, ScaleMode.ScaleToFit);
        float elapsed = point_monitor.TIME;
        // Example: 3725.4 s gives hours 1, minutes (int)62.09 % 60 = 2 and seconds (int)5.4 = 5,
        // so the text is "01:02:05".
        int hours = (int)(elapsed / 3600f);
        int minutes = (int)(elapsed / 60f) % 60;
        int seconds = (int)(elapsed % 60f);
        string timeText = string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);
        GUI.Box(new Rect(Screen.width - 180, 140f, 160f, 30f), "TIME: " + timeText);
        GUI_draw.TIME_TO_SCORE_BOARD = timeText;
        // play holds the pause-icon click from an earlier frame and latches flag. While flag is
        // set, time is frozen and the play icon is shown. Clicking it sets pause, which clears
        // flag in the same frame, so the lower branch redraws the pause icon and restores
        // timeScale 1.5.
        if (this.play)
        {
            this.flag = true;
        }
        if (this.flag)
        {
            this.pause = GUI.Button(new Rect(30f, 80f, 50f, 50f), new GUIContent(this.icon_play));
            Time.timeScale = 0f;
            GUI_draw.PAUSE = true;
            if (GUI_OnPause.GLOBEL_MUTE)
            {
                AudioListener.pause = true;
            }
        }
        if (this.pause)
        {
            this.flag = false;
        }
        // The pause menu's request is consumed here, so it unpauses only once per press.
        if (GUI_OnPause.START_GAME_CALL_TO_GUI)
        {
            this.flag = false;
            GUI_OnPause.START_GAME_CALL_TO_GUI = false;
        }
        if (!this.flag)
        {
            this.play = GUI.Button(new Rect(30f, 80f, 50f, 50f), new GUIContent(this.icon_pause));
            Time.timeScale = 1.5f;
            GUI_draw.PAUSE = false;
        }
        // Audio follows GLOBEL_MUTE every frame and overrides the mute applied inside the paused
        // branch.
        if (GUI_OnPause.GLOBEL_MUTE)
        {
            AudioListener.pause = true;
        }
        if (!GUI_OnPause.GLOBEL_MUTE)
        {
            AudioListener.pause = false;
        }
        this.scaling();
        this.setStar();
    }

    public virtual void scaling()
    {
        // Each UP request adds OFFSET once and is then cleared, capped at 337, the top of the
        // meter.
        if (GUI_draw.UP)
        {
            if (!(GUI_draw.SCALE + GUI_draw.OFFSET > 337f))
            {
                GUI_draw.SCALE += GUI_draw.OFFSET;
                GUI_draw.UP = false;
            }
            else if (!(GUI_draw.SCALE + GUI_draw.OFFSET <= 337f))
            {
                GUI_draw.SCALE = 337f;
                GUI_draw.UP = false;
            }
        }
        // DOWN has no floor. Going below zero is reported through size_reduce.ZERO_SIZE.
        if (GUI_draw.DOWN)
        {
            GUI_draw.SCALE -= GUI_draw.OFFSET;
            GUI_draw.DOWN = false;
        }
        if (GUI_draw.SCALE < 0f)
        {
            size_reduce.ZERO_SIZE = true;
        }
        // The range 0–337 splits into four bands of 84.25. The bar keeps its bottom edge at 510
        // and grows upward. Example: SCALE 100 is band 2, drawn at y 405 with height 105, and sets
        // LEVEL 2. A negative SCALE still draws band 1.
        if (GUI_draw.SCALE < 84.25f)
        {
            GUI.DrawTexture(new Rect(40f, 505f - GUI_draw.SCALE, 30f, 5f + GUI_draw.SCALE), this.meter_1, ScaleMode.StretchToFill);
            point_monitor.LEVEL = 1;
        }
        if (GUI_draw.SCALE < 168.5f && GUI_draw.SCALE >= 84.25f)
        {
            GUI.DrawTexture(new Rect(40f, 505f - GUI_draw.SCALE, 30f, 5f + GUI_draw.SCALE), this.meter_2, ScaleMode.StretchToFill);
            point_monitor.LEVEL = 2;
        }
        if (GUI_draw.SCALE < 252.75f && GUI_draw.SCALE >= 168.5f)
        {
            GUI.DrawTexture(new Rect(40f, 505f - GUI_draw.SCALE, 30f, 5f + GUI_draw.SCALE), this.meter_3, ScaleMode.StretchToFill);
            point_monitor.LEVEL = 3;
        }
        if (GUI_draw.SCALE <= 337f && GUI_draw.SCALE >= 252.75f)
        {
            GUI.DrawTexture(new Rect(40f, 505f - GUI_draw.SCALE, 30f, 5f + GUI_draw.SCALE), this.meter_4, ScaleMode.StretchToFill);
            point_monitor.LEVEL = 4;
        }
    }

    /// <summary>
    /// Each star adds 30 px of width. Counts other than 1 to 3 draw no icon.
    /// </summary>
    public virtual void setStar()
    {
        if (GUI_draw.STAR_COUNT == 1)
        {
            GUI.DrawTexture(new Rect(20f, 45f, 30f, 30f), this.icon_star1);
        }
        if (GUI_draw.STAR_COUNT == 2)
        {
            GUI.DrawTexture(new Rect(20f, 45f, 60f, 30f), this.icon_star2);
        }
        if (GUI_draw.STAR_COUNT == 3)
        {
            GUI.DrawTexture(new Rect(20f, 45f, 90f, 30f), this.icon_star3);
        }
    }

    public virtual void Main()
    {
    }
}
