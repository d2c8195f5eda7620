// Stand-in for the Unity engine (not here): time, input, level loading, audio, saved settings and
// web requests. WWW does a real HTTP GET; the environment variable WWW_REDIRECT (for example
// http://127.0.0.1:5080) sends every request to that address instead, keeping path and query.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime => (float)(Engine.Step * timeScale);

        public static float timeSinceLevelLoad => (float)(Engine.time - Engine.levelStart);
    }

    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 acceleration;

        public static float GetAxis(string axisName)
        {
            return axes.GetValueOrDefault(axisName);
        }
    }

    public static class Application
    {
        /// <summary>Takes effect after the current frame.</summary>
        public static void LoadLevel(int index)
        {
            Engine.pending = index;
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    /// <summary>Keeps its values in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    /// <summary>
    /// The request is done when the constructor returns, so a coroutine that yields it resumes on
    /// the next frame.
    /// </summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public string text = string.Empty;

        public string error;

        public WWW(string url)
        {
            string redirect = Environment.GetEnvironmentVariable("WWW_REDIRECT");
            if (!string.IsNullOrEmpty(redirect))
                url = redirect.TrimEnd('/') + new Uri(url).PathAndQuery;
            try
            {
                using HttpResponseMessage response = client.Send(new HttpRequestMessage(HttpMethod.Get, url));
                text = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
                if (!response.IsSuccessStatusCode)
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException)
            {
                error = e.Message;
            }
        }

        /// <summary>Escapes a value for a URL's query.</summary>
        public static string EscapeURL(string s)
        {
            return Uri.EscapeDataString(s);
        }
    }
}
