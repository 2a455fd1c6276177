// Stand-in for the Unity engine: time, input, saved prefs, the application, audio and the log,
// written from what src/ calls. Input answers what the host set; prefs live in memory. Not
// Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None, Escape, UpArrow, DownArrow }

    public static class Time
    {
        public static float timeScale = 1f;

        // The frame's seconds times timeScale.
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.keysHeld.Contains(key);
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !Host.keysHeldBefore.Contains(key);
        public static bool GetMouseButtonDown(int button) => Host.mouseButtonDown == button;
        public static Vector3 mousePosition => Host.mousePosition;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_Prefs = new Dictionary<string, object>();

        public static int GetInt(string key) => s_Prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => s_Prefs[key] = value;
        public static string GetString(string key) => s_Prefs.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) => s_Prefs[key] = value;
        public static void DeleteAll() => s_Prefs.Clear();
    }

    public static class Application
    {
        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);

        /// <summary>
        /// Logs the URL and records it in Host.openedURLs instead of opening it in a browser as
        /// Unity does.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
            Host.openedURLs.Add(url);
        }

        public static void Quit() => Host.quit = true;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Draws nothing in this stub, while Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }
}
