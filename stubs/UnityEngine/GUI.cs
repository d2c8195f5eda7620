// Stand-in for the Unity engine (not here): the immediate-mode GUI. Each frame it keeps what it
// drew (the text of every label, box and button, the name of every texture); a queued click makes
// the button with that text or image name return true on the next frame it is drawn, and typed
// text goes into the text or password field drawn right after the label with that text.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static readonly List<string> drawn = new List<string>();

        public static readonly List<string> clicks = new List<string>();

        public static readonly Dictionary<string, string> typed = new Dictionary<string, string>();

        static readonly GUISkin defaultSkin = new GUISkin();

        static GUISkin current;

        static string lastLabel;

        /// <summary>Null means the default skin.</summary>
        public static GUISkin skin
        {
            get { return current ?? defaultSkin; }
            set { current = value; }
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add(image.name);
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
            DrawTexture(position, image);
        }

        public static void BeginGroup(Rect position, Texture image)
        {
            DrawTexture(position, image);
        }

        public static void EndGroup()
        {
        }

        public static void Box(Rect position, string text)
        {
            drawn.Add(text);
        }

        public static void Label(Rect position, string text)
        {
            drawn.Add(text);
            lastLabel = text;
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Label(position, text);
        }

        public static void Label(Rect position, Texture image)
        {
            DrawTexture(position, image);
        }

        public static bool Button(Rect position, string text)
        {
            drawn.Add(text);
            return clicks.Remove(text);
        }

        public static bool Button(Rect position, GUIContent content)
        {
            return Button(position, content.image.name);
        }

        public static string TextField(Rect position, string text, int maxLength)
        {
            if (!typed.Remove(lastLabel ?? string.Empty, out string value))
                return text;
            return value.Length > maxLength ? value.Substring(0, maxLength) : value;
        }

        public static string PasswordField(Rect position, string password, char maskChar, int maxLength)
        {
            return TextField(position, password, maxLength);
        }
    }

    public class GUIContent
    {
        public Texture image;

        public GUIContent(Texture image)
        {
            this.image = image;
        }
    }

    public class GUISkin
    {
        public GUIStyle box = new GUIStyle();

        public GUIStyle label = new GUIStyle();

        public GUIStyle GetStyle(string styleName)
        {
            return string.Equals(styleName, "box", StringComparison.OrdinalIgnoreCase) ? box : label;
        }
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    public enum ScaleMode
    {
        StretchToFill,
        ScaleToFit,
    }

    public static class Screen
    {
        public static int width = 1024;

        public static int height = 768;

        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }
}
