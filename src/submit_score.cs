/*
 * Draws an immediate-mode score submission screen that switches between a login panel and a
 * registration panel using the window_open flag. Buttons build a query URL from the escaped form
 * fields and start submit_web_service_call. That coroutine waits for the one request and turns the
 * quoted server reply into a message in msg. Later GUI passes read msg to decide when to load
 * scene 5, so the coroutine and the GUI share only that field.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class submit_score : MonoBehaviour
{
    public Texture back_ground;
    public Texture tornado_name;
    public Texture score_submit_bg;
    public Texture reg_account_bg;
    public Texture create_account;
    public GUISkin style_sub;
    public GUISkin style_reg_user;
    public GUISkin gui_heading_style;
    public GUISkin reg_user_style;
    /// <summary>
    /// Holds the e-mail address; both panels edit this same field, so an address typed in one
    /// carries over to the other.
    /// </summary>
    public string stringToEdit;
    public string stringToName;
    public string pass;
    public Rect windowRect;
    public bool window_open;
    public string url;
    /// <summary>
    /// Status line shown in both panels. It is written by the coroutine and by field validation,
    /// and compared against fixed strings to drive scene changes.
    /// </summary>
    public string msg;

    public submit_score()
    {
        this.stringToEdit = string.Empty;
        this.stringToName = string.Empty;
        this.pass = string.Empty;
        this.windowRect = new Rect(20, 20, 120, 50);
        this.msg = string.Empty;

        return ;
    }

    public virtual void Start()
    {

        return ;
    }

    public virtual void OnGUI()
    {
        GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), this.back_ground);
        GUI.DrawTexture (new Rect (Screen.width * 1.3F / 6, Screen.height * 4.3F / 6, 512, 128), this.tornado_name);
        // Button results are locals of each call, true only in the GUI pass that handles the
        // click.
        bool submitPressed = false;
        bool cancelPressed = false;
        bool createAccountPressed = false;
        if (!(window_open))
        {
            // Screen.height * 1 / 15 is integer division, so a 768-pixel screen puts the panel at
            // y = 51. The x offset uses floats and comes to about 478 at width 1024.
            GUI.BeginGroup (new Rect (Screen.width * 2.8F / 6, Screen.height * 1 / 15, 600, 400), this.score_submit_bg);
            GUI.skin = this.gui_heading_style;
            GUI.Label (new Rect (90, 40, 200, 50), "Submit Score");
            GUI.skin = this.style_sub;
            GUI.Label (new Rect (50, 120, 100, 30), "e-mail");
            this.stringToEdit = GUI.TextField (new Rect (150, 120, 200, 20), this.stringToEdit, 35);
            GUI.Label (new Rect (50, 150, 100, 30), "Passowrd");
            this.pass = GUI.PasswordField (new Rect (150, 150, 200, 20), this.pass, '*', 35);
            submitPressed = GUI.Button (new Rect (150, 180, 80, 30), "Submit");
            cancelPressed = GUI.Button (new Rect (240, 180, 80, 30), "Cancel");
            GUI.Label (new Rect (50, 250, 300, 30), this.msg);
            createAccountPressed = GUI.Button (new Rect (150, 300, 180, 30), "Create Account");
            GUI.EndGroup ();
        }
        // Success messages written by the coroutine move to scene 5 on the first GUI pass after
        // the reply arrives.
        if (msg == "Successfully Submitted!" || msg == "Successfully Updated!")
        {
            Application.LoadLevel (5);
        }
        if (pass != string.Empty && stringToEdit != string.Empty)
        {
            // Also moves on when msg holds the quoted raw reply itself, but only while both login
            // fields are filled.
            if (msg == "\"success\"" || msg == "\"updated\"")
            {
                Application.LoadLevel (5);
            }
        }
        int highScore = 0;
        string submitUrl = string.Empty;
        if (submitPressed)
        {
            // GetInt returns 0 when no HighScore key has been saved, and that 0 is then submitted.
            highScore = PlayerPrefs.GetInt ("HighScore");
            submitUrl = "http://www.scoreboard.example/scoreboardws/Service1.svc/submittornadoScore?score=" + highScore + "&email=" + WWW.EscapeURL (stringToEdit) + "&password=" + WWW.EscapeURL (pass);
            // The request starts only when both fields are non-empty; otherwise only the prompt
            // message is set.
            if (stringToEdit != string.Empty && pass != string.Empty)
            {
                StartCoroutine_Auto (submit_web_service_call (submitUrl));
            }
            else
            {
                if (stringToEdit == string.Empty || pass == string.Empty)
                {
                    msg = "Please Fill Fields";
                }
            }
        }
        if (cancelPressed)
        {
            Application.LoadLevel (0);
        }
        if (createAccountPressed)
        {
            // Opening registration keeps the e-mail but clears the password and the message.
            // Because window_open is checked again below, the registration panel is already drawn
            // in this same pass.
            window_open = true;
            this.pass = string.Empty;
            msg = string.Empty;
        }
        bool registerPressed = false;
        bool registerCancelPressed = false;
        bool continuePressed = false;
        if (window_open)
        {
            GUI.BeginGroup (new Rect (Screen.width * 2.8F / 6, Screen.height * 1 / 15, 600, 400), this.reg_account_bg);
            GUI.skin = this.reg_user_style;
            // This changes the label font size on the assigned skin object itself, so the 30-point
            // size stays on reg_user_style for later draws.
            GUI.skin.label.fontSize = 30;
            GUI.Label (new Rect (110, 40, 200, 40), "Register User");
            GUI.skin = this.style_reg_user;
            GUI.Label (new Rect (50, 90, 100, 30), "Name");
            this.stringToName = GUI.TextField (new Rect (150, 90, 200, 25), this.stringToName, 35);
            GUI.Label (new Rect (50, 120, 100, 30), "e-mail");
            this.stringToEdit = GUI.TextField (new Rect (150, 120, 200, 25), this.stringToEdit, 35);
            GUI.Label (new Rect (50, 150, 100, 30), "Passowrd");
            this.pass = GUI.PasswordField (new Rect (150, 150, 200, 25), this.pass, '*', 35);
            registerPressed = GUI.Button (new Rect (150, 180, 90, 30), "Register");
            registerCancelPressed = GUI.Button (new Rect (250, 180, 80, 30), "Cancel");
            GUI.Label (new Rect (50, 250, 300, 30), this.msg);
            // The Continue button appears only after the coroutine reports a successful
            // registration.
            if (msg == "Registration successful!")
            {
                continuePressed = GUI.Button (new Rect (245, 250, 100, 30), "Continue");
            }
            if (registerPressed)
            {
                string registerUrl = string.Empty;
                registerUrl = "http://www.scoreboard.example/scoreboardws/Service1.svc/registeruser?email=" + WWW.EscapeURL (stringToEdit) + "&name=" + WWW.EscapeURL (stringToName) + "&password=" + WWW.EscapeURL (pass);
                if (stringToName != string.Empty && stringToEdit != string.Empty && pass != string.Empty)
                {
                    StartCoroutine_Auto (submit_web_service_call (registerUrl));
                }
                else
                {
                    msg = "Fill form properly";
                }
            }
            if (registerCancelPressed)
            {
                window_open = false;
                // Cancel leaves a single space rather than an empty message.
                msg = " ";
            }
            if (continuePressed)
            {
                // Returns to login with the registered e-mail and password still filled in, ready
                // to submit.
                window_open = false;
                msg = string.Empty;
            }
            GUI.EndGroup ();
        }

        return ;
    }

    public virtual IEnumerator submit_web_service_call(string url)
    {
        // Each press starts its own request, and each one writes msg when it completes.
        WWW www = new WWW (url);
        yield return www;
        // A null error means the request finished. The reply is compared including its double
        // quotes, and a reply matching none of the five strings leaves msg unchanged.
        if (www.error == null)
        {
            if (www.text == "\"Registrationsuccess\"")
            {
                msg = "Registration successful!";
            }
            else
            {
                if (www.text == "\"HigherScore\"")
                {
                    msg = "User already have a higher score!";
                }
                else
                {
                    if (www.text == "\"loginFailed\"")
                    {
                        msg = "Username or Password incorrect";
                    }
                    else
                    {
                        if (www.text == "\"success\"")
                        {
                            msg = "Successfully Submitted!";
                        }
                        else
                        {
                            if (www.text == "\"updated\"")
                            {
                                msg = "Successfully Updated!";
                            }
                        }
                    }
                }
            }
        }
        else
        {
            msg = www.error;
        }

        yield break;
    }

    public virtual void Main()
    {

        return ;
    }
}
