/*
 * Builds the end-of-run score card every frame from statics left by point_monitor and GUI_draw. It
 * adds a time and star bonus to the points to get a total and stores that total as the PlayerPrefs
 * high score when it matches or beats the saved one. It offers buttons that load scene 7 (PLAY), 0
 * (MENU) or 6 (SUBMiT). choose_quote picks the headline from the raw points alone, not from the
 * total.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_Score_card : MonoBehaviour
{
    public Texture title;

    public Texture highscore;

    public Texture menu_bg;

    public Texture star_icon;

    public GUISkin gui_style;

    [NonSerialized]
    public static bool START_GAME_CALL_TO_GUI;

    [NonSerialized]
    public static bool GLOBEL_MUTE;

    public Texture bg_menu_back;

    public bool set_unmute;

    public string msg;

    public string time_elapse;

    public string point_displayer;

    public virtual void OnGUI()
    {
        this.msg = "sample meassage";
        // Cleared every frame. GUI_draw.scaling sets this flag once the meter drops below zero, so
        // leaving it set would carry into the next run.
        size_reduce.ZERO_SIZE = false;
        GUI.skin = this.gui_style;
        GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.bg_menu_back);
        GUI.DrawTexture(new Rect(Screen.width * 1.3f / 6f, Screen.height * 4.3f / 6f, 512f, 128f), this.title);
        this.msg = this.choose_quote();
        // TIME_TO_SCORE_BOARD is the hh:mm:ss string GUI_draw last wrote, so this shows the time
        // as it stood when the HUD stopped drawing.
        this.time_elapse = "TIME: " + GUI_draw.TIME_TO_SCORE_BOARD;
        this.point_displayer = "SCORE: " + point_monitor.POINT;
        // Example: TIME 42.7 and STAR_COUNT 2 give (int)(42.7 + 2000) = 2042 as the bonus. With
        // POINT 500, the total is 2542.
        int bonus = (int)(point_monitor.TIME + GUI_draw.STAR_COUNT * 1000);
        int totalScore = point_monitor.POINT + bonus;
        string totalText = "TOTAL SCORE :" + totalScore;
        string starsText = "STARS : " + GUI_draw.STAR_COUNT + " X ";
        GUI.BeginGroup(new Rect(Screen.width * 2.8f / 6f, Screen.height * 1 / 15, 600f, 400f), this.menu_bg);
        GUI.Label(new Rect(50f, 50f, 200f, 50f), this.msg);
        GUI.Label(new Rect(50f, 120f, 200f, 50f), this.time_elapse);
        GUI.Label(new Rect(50f, 160f, 200f, 50f), this.point_displayer);
        GUI.Label(new Rect(50f, 200f, 200f, 50f), starsText);
        GUI.Label(new Rect(190f, 180f, 200f, 50f), this.star_icon);
        GUI.Label(new Rect(50f, 240f, 200f, 50f), totalText);
        bool playPressed = GUI.Button(new Rect(30f, 300f, 100f, 40f), "PLAY");
        bool menuPressed = GUI.Button(new Rect(140f, 300f, 100f, 40f), "MENU");
        bool submitPressed = GUI.Button(new Rect(250f, 300f, 100f, 40f), "SUBMiT");
        GUI.EndGroup();
        // This runs every frame, not once. Because the test is <=, an equal total rewrites the key
        // and still shows the badge. With no saved key, GetInt returns 0, so any total of zero or
        // more counts as a high score.
        if (PlayerPrefs.GetInt("HighScore") <= totalScore)
        {
            PlayerPrefs.SetInt("HighScore", totalScore);
            GUI.Label(new Rect(Screen.width * 1 / 30, Screen.height * 1 / 15, 600f, 400f), this.highscore);
        }
        if (playPressed)
        {
            Application.LoadLevel(7);
        }
        if (menuPressed)
        {
            Application.LoadLevel(0);
        }
        if (submitPressed)
        {
            Application.LoadLevel(6);
        }
    }

    /// <summary>
    /// The brackets are tested in order, and the first match returns. POINT 0 gives its own line,
    /// and any negative value falls into the under-3000 bracket. 10000 to 29999 share one quote
    /// across two brackets.
    /// </summary>
    public virtual string choose_quote()
    {
        if (point_monitor.POINT == 0)
        {
            return "Run Run..!!";
        }
        if (point_monitor.POINT < 3000)
        {
            return "more POINTs more..yeph !!";
        }
        if (point_monitor.POINT >= 3000 && point_monitor.POINT < 10000)
        {
            return "well played!";
        }
        if (point_monitor.POINT >= 10000 && point_monitor.POINT < 15000)
        {
            return "warriors never die!";
        }
        if (point_monitor.POINT >= 15000 && point_monitor.POINT < 30000)
        {
            return "warriors never die!";
        }
        if (point_monitor.POINT >= 30000 && point_monitor.POINT < 40000)
        {
            return "nothing in my way!";
        }
        if (point_monitor.POINT >= 40000 && point_monitor.POINT < 50000)
        {
            return "wind wind wind!";
        }
        if (point_monitor.POINT >= 50000 && point_monitor.POINT < 60000)
        {
            return "twister king!";
        }
        if (point_monitor.POINT >= 60000 && point_monitor.POINT < 70000)
        {
            return "harricane hurray!";
        }
        if (point_monitor.POINT >= 70000 && point_monitor.POINT < 80000)
        {
            return "thats called a play!";
        }
        if (point_monitor.POINT >= 80000 && point_monitor.POINT < 90000)
        {
            return "beat your best!";
        }
        if (point_monitor.POINT >= 90000 && point_monitor.POINT < 100000)
        {
            return "honur is yours sir..!";
        }
        // Every value below 100000 has already returned, so this matches only exactly 100000.
        // Anything above falls through to "hats off!!".
        if (point_monitor.POINT <= 100000)
        {
            return "this is game tornado!";
        }
        return "hats off!!";
    }

    public virtual void Main()
    {
    }
}
