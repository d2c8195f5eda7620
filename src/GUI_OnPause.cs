/*
 * Draws the pause menu while GUI_draw.PAUSE is set and talks back to GUI_draw only through static
 * flags. Every button except restart sets START_GAME_CALL_TO_GUI, which GUI_draw's OnGUI reads to
 * leave the paused state and then clears. GLOBEL_MUTE is read by GUI_draw each frame to pause or
 * resume the AudioListener. The mute and unmute buttons share one spot, and the mute state decides
 * which of them is drawn.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_OnPause : MonoBehaviour
{
    public Texture title;

    public Texture menu_bg;

    public GUISkin gui_style;

    [NonSerialized]
    public static bool START_GAME_CALL_TO_GUI;

    [NonSerialized]
    public static bool GLOBEL_MUTE;

    public bool set_unmute;

    /// <summary>
    /// Static, so the mute choice outlives this instance and scene loads. set_unmute is per
    /// instance and is reset to its serialized value when the object is recreated.
    /// </summary>
    [NonSerialized]
    public static bool isMuted;

    public virtual void OnGUI()
    {
        GUI.skin = gui_style;
        if (GUI_draw.PAUSE)
        {
            GUI.DrawTexture(new Rect(Screen.width * 1.3f / 6f, Screen.height * 4 / 6, 512f, 128f), this.title);
            GUI.BeginGroup(new Rect(Screen.width * 2 / 6, Screen.height / 6, 280f, 330f), this.menu_bg);
            bool mutePressed = false;
            // The two conditions are exact opposites, so only one of mute or unmute is drawn in
            // the shared rect at 30,90.
            if (!set_unmute && !GUI_OnPause.isMuted)
            {
                mutePressed = GUI.Button(new Rect(30f, 90f, 200f, 50f), "mute");
            }
            bool unmutePressed = false;
            if (this.set_unmute || GUI_OnPause.isMuted)
            {
                unmutePressed = GUI.Button(new Rect(30f, 90f, 200f, 50f), "unmute");
            }
            bool menuPressed = GUI.Button(new Rect(30f, 35f, 200f, 50f), "menu");
            // Restart clears PAUSE itself rather than waiting for GUI_draw. It then loads scene 7,
            // the same scene the score card's PLAY button loads.
            if (GUI.Button(new Rect(30f, 145f, 200f, 50f), "restart"))
            {
                GUI_draw.PAUSE = false;
                GUI_OnPause.START_GAME_CALL_TO_GUI = true;
                Application.LoadLevel(7);
            }
            bool resumePressed = GUI.Button(new Rect(30f, 200f, 200f, 50f), "resume");
            GUI.EndGroup();
            // Button results are acted on only after EndGroup, so the group is always closed
            // before a scene load.
            if (resumePressed)
            {
                GUI_OnPause.START_GAME_CALL_TO_GUI = true;
            }
            if (mutePressed)
            {
                GUI_OnPause.GLOBEL_MUTE = true;
                this.set_unmute = true;
                GUI_OnPause.START_GAME_CALL_TO_GUI = true;
                GUI_OnPause.isMuted = true;
            }
            if (unmutePressed)
            {
                GUI_OnPause.GLOBEL_MUTE = false;
                this.set_unmute = false;
                GUI_OnPause.START_GAME_CALL_TO_GUI = true;
                GUI_OnPause.isMuted = false;
            }
            if (menuPressed)
            {
                GUI_OnPause.START_GAME_CALL_TO_GUI = true;
                Application.LoadLevel(0);
            }
        }
    }

    public virtual void Main()
    {
    }
}
