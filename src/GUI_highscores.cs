/*
 * Fetches the top-ten list from a web service once, at Start, through a coroutine. It flattens the
 * reply into arr as alternating name and score strings. Each frame it draws those as ranked rows
 * beside the locally stored best score. The Back button loads scene 0 and submit loads scene 6. A
 * failed request sets error_flag, and OnGUI then shows a network error label.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GUI_highscores : MonoBehaviour
{
    public UnityScript.Lang.Array arr;

    public Texture back_ground;

    public Texture tornado_name;

    public Texture myBest_bg;

    public Texture scores_bg;

    public bool error_flag;

    public GUISkin styleHeading;

    public GUISkin styleContent;

    public GUISkin stylemyscore;

    public GUI_highscores()
    {
        this.arr = new UnityScript.Lang.Array();
    }

    public virtual void Start()
    {
        this.StartCoroutine_Auto(this.GetHighScore());
        // StartCoroutine runs GetHighScore up to its first yield, so this reset happens before any
        // result or error can set the flag.
        this.error_flag = false;
    }

    public virtual void OnGUI()
    {
        GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.back_ground);
        GUI.DrawTexture(new Rect(Screen.width * 1.3f / 6f, Screen.height * 4.3f / 6f, 512f, 128f), this.tornado_name);
        GUI.BeginGroup(new Rect(Screen.width * 2.8f / 6f, Screen.height * 1 / 15, 600f, 400f), this.scores_bg);
        if (this.error_flag)
        {
            GUI.Label(new Rect(120f, 90f, 300f, 80f), "Network Error!");
        }
        GUI.skin = this.styleHeading;
        GUI.Label(new Rect(120f, 20f, 300f, 80f), "TOP 10 SCORES");
        GUI.skin = this.styleContent;
        int index = 0;
        int rank = 1;
        // GetInt returns 0 when no high score has been saved yet.
        int myBest = PlayerPrefs.GetInt("HighScore");
        // Each pass reads two entries: the name at index and the score at ++index. The loop's own
        // increment then moves to the next pair. Example: arr AB, 50, CD, 60 draws rank 1 at y 70
        // and rank 2 at y 90.
        for (index = 0; index < this.arr.length; index++)
        {
            GUI.Label(new Rect(50f, 70 + index * 10, 25f, 25f), "" + rank++, this.styleContent.GetStyle("Label"));
            GUI.Label(new Rect(130f, 70 + index * 10, 100f, 25f), "" + this.arr[index], this.styleContent.GetStyle("Label"));
            GUI.Label(new Rect(250f, 70 + index * 10, 200f, 25f), "" + this.arr[++index], this.styleContent.GetStyle("Label"));
        }
        GUI.skin = this.stylemyscore;
        GUI.DrawTexture(new Rect(50f, 300f, 287f, 78f), this.myBest_bg);
        GUI.Label(new Rect(90f, 310f, 287f, 78f), "My Best Score");
        GUI.Label(new Rect(140f, 325f, 287f, 78f), "" + myBest);
        GUI.skin = this.styleContent;
        bool backPressed = GUI.Button(new Rect(80f, 350f, 110f, 21f), "Back");
        bool submitPressed = GUI.Button(new Rect(200f, 350f, 110f, 21f), "submit");
        GUI.EndGroup();
        if (backPressed)
        {
            Application.LoadLevel(0);
        }
        if (submitPressed)
        {
            Application.LoadLevel(6);
        }
    }

    /// <summary>
    /// Expects a JSON list of objects with Name and score. For example,
    /// [{"Name":"AB","score":50},{"Name":"CD","score":60}] is reduced to "AB,50" and ",CD,60".
    /// Empty pieces and fields are then dropped.
    /// </summary>
    public virtual IEnumerator GetHighScore()
    {
        // Cleared first, so that running the fetch again replaces the list instead of appending to
        // it.
        this.arr.Clear();
        string url = "http://www.calvolia.example/zyquedws/Service1.svc/toptentornadoscores";
        WWW www = new WWW(url);
        // Suspends until the request finishes. Only then is error or text read.
        yield return www;
        if (www.error == null)
        {
            string jsonString = www.text;
            // Removing the brackets, quotes and key prefixes leaves one piece per record,
            // separated by '}'.
            jsonString = jsonString.Replace("[", string.Empty);
            jsonString = jsonString.Replace("]", string.Empty);
            jsonString = jsonString.Replace("\"", string.Empty);
            jsonString = jsonString.Replace("{Name:", string.Empty);
            jsonString = jsonString.Replace("score:", string.Empty);
            jsonString.Replace(",{", string.Empty);
            string[] userScore = jsonString.Split(new char[]
            {
                '}'
            });
            for (int i = 0; i < userScore.Length; i++)
            {
                // Pieces of two characters or fewer are treated as leftovers and skipped.
                if (userScore[i].Length > 2)
                {
                    string[] myArr = userScore[i].Split(new char[]
                    {
                        ','
                    });
                    for (int j = 0; j < myArr.Length; j++)
                    {
                        if (myArr[j].Length > 0)
                        {
                            this.arr.Push(myArr[j]);
                        }
                    }
                }
            }
        }
        else
        {
            this.error_flag = true;
        }
    }

    public virtual void Main()
    {
    }
}
