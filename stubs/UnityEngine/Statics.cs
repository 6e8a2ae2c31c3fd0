// Plain stand-in of the game engine's static services: time, application and scenes, screen,
// input, stored preferences, log, device, quality and the immediate-mode GUI. The host sets what a
// device would (see Host).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now, realNow;
        public static float time { get { return (float)now; } }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get { return (float)realNow; } }
        public static float timeScale = 1f;
    }

    public enum RuntimePlatform { Android, WindowsPlayer }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; } = ".";
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;
        public static string loadedLevelName { get; internal set; } = "";
        /// <summary>The scene is built at the end of this frame; the current one is destroyed.</summary>
        public static void LoadLevel(int index) { Engine.RequestLoad(Engine.SceneByIndex(index)); }
        public static void LoadLevel(string name) { Engine.RequestLoad(Engine.SceneByName(name)); }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 720;
        public static int height { get; internal set; } = 1280;
        public static int sleepTimeout;
        /// <summary>
        /// The fullscreen flag is ignored here; Unity also applies it.
        /// </summary>
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), pressedThisFrame = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 acceleration { get; internal set; }
        public static bool GetKeyDown(KeyCode key) { return pressedThisFrame.Contains(key); }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
    }

    /// <summary>Kept in a file under persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> values;
        static string loadedFrom;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                        }
                }
                return values;
            }
        }
        /// <summary>
        /// Each Set rewrites the whole file at once. Unity's PlayerPrefs keeps changes in memory
        /// until Save or quit.
        /// </summary>
        static void Set(string key, string value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            List<string> lines = new List<string>();
            foreach (var kv in values) lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value));
            File.WriteAllLines(FilePath, lines);
        }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : ""; }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
    }

    public static class Resources
    {
        /// <summary>
        /// Does nothing and returns nothing here. Unity's version starts an unload and returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

    /// <summary>The device: no vibration motor and no movie player here.</summary>
    public static class Handheld
    {
        public static void Vibrate() { }
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { }
    }

    public static class QualitySettings
    {
        static int level = 3;
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { level = index; }
    }

    public class GUIStyle { }

    public static class GUI
    {
        internal static Vector2? click;
        /// <summary>True in the frame the host clicks inside the rect.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return click.HasValue && position.Contains(click.Value);
        }
    }
}
