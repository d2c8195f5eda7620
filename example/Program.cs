using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Starts in level 7 and takes one command a line from standard input: frames N, click TEXT,
/// type LABEL TEXT, hit NAME, enter NAME, exit NAME, key AXIS VALUE, tilt X Y, load N. After each
/// it prints the level when it changed, what the last frame drew and, in level 7, a status line.
/// </summary>
public static class Program
{
    static Program()
    {
        Engine.Builder = Levels.Build;
    }

    public static void Main()
    {
        Console.Write(Run("load 7"));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
                Console.Write(Run(line.Trim()));
        }
    }

    public static string Run(string line)
    {
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : string.Empty;
        int level = Engine.level;
        int frames = 1;
        switch (words[0])
        {
            case "frames":
                frames = int.Parse(rest);
                break;
            case "click":
                GUI.clicks.Add(rest);
                frames = 2;
                break;
            case "type":
                string[] field = rest.Split(' ', 2);
                GUI.typed[field[0]] = field.Length > 1 ? field[1] : string.Empty;
                break;
            case "hit":
            case "enter":
            case "exit":
                GameObject tornado = GameObject.Find("tornado");
                GameObject target = GameObject.Find(rest);
                if (tornado == null || target == null)
                    return "nothing to touch named " + rest + "\n";
                if (words[0] == "hit")
                    Engine.Send(tornado, "OnControllerColliderHit", new ControllerColliderHit { collider = (Collider)target.GetComponent(typeof(Collider)) });
                else
                    Engine.Send(target, words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", tornado.GetComponent(typeof(Collider)));
                break;
            case "key":
                string[] axis = rest.Split(' ');
                Input.axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
                break;
            case "tilt":
                string[] tilt = rest.Split(' ');
                Input.acceleration = new Vector3(float.Parse(tilt[0], CultureInfo.InvariantCulture), float.Parse(tilt[1], CultureInfo.InvariantCulture), 0);
                break;
            case "load":
                Engine.Load(int.Parse(rest));
                break;
            default:
                return "unknown command: " + line + "\n";
        }
        for (int i = 0; i < frames; i++)
            Engine.Frame();
        // A click or typed text that found no button or field is dropped with its command.
        GUI.clicks.Clear();
        GUI.typed.Clear();
        StringBuilder output = new StringBuilder();
        if (Engine.level != level)
            output.AppendLine("level " + Engine.level);
        output.AppendLine("drew: " + string.Join(" | ", GUI.drawn));
        if (Engine.level == 7)
            output.AppendLine(Status());
        return output.ToString();
    }

    static string Status()
    {
        Texture ground = GameObject.Find("base").renderer.material.GetTexture("_MainTex");
        string hidden = string.Join(", ", Engine.objects.Where(g => !g.active).Select(g => g.name));
        return FormattableString.Invariant(
            $"tornado {GameObject.Find("tornado").transform.position} camera {GameObject.Find("camera").transform.position} SCALE {GUI_draw.SCALE} LEVEL {point_monitor.LEVEL} SPEED {control_keyboard.SPEED} timeScale {Time.timeScale} audio {(AudioListener.pause ? "paused" : "on")} base {(ground == null ? "-" : ground.name)} hidden: {hidden}");
    }
}
