// Stand-in for Unity's engine services: Time, Input, PlayerPrefs, Application, SceneManager,
// Screen, Cursor, QualitySettings, JsonUtility. Devices are state that a run sets through
// UnityStandIn.Host; quitting and opening URLs are recorded, never carried out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityStandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float time;
        public static float fixedDeltaTime = 0.02f;
        /// <summary>Each frame lasts 0.02 s of real time, scaled by timeScale.</summary>
        public static float deltaTime => 0.02f * timeScale;
        internal static void Reset() { timeScale = 1; time = 0; fixedDeltaTime = 0.02f; }
    }

    public enum KeyCode
    {
        None, Space, E, F, Tab, Escape, KeypadEnter, UpArrow, DownArrow, F24,
        Mouse0, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
        JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
    }

    public static class Input
    {
        /// <summary>Unity's key name for a KeyCode, as GetKey(string) takes it.</summary>
        internal static string Name(KeyCode k)
        {
            var s = k.ToString();
            if (s.StartsWith("Mouse")) return "mouse " + s.Substring(5);
            if (s.StartsWith("JoystickButton")) return "joystick button " + s.Substring(14);
            switch (k)
            {
                case KeyCode.UpArrow: return "up";
                case KeyCode.DownArrow: return "down";
                case KeyCode.KeypadEnter: return "enter";
                default: return s.ToLowerInvariant();
            }
        }
        public static bool GetKey(string name) => Host.held.Contains(name.ToLowerInvariant());
        public static bool GetKey(KeyCode key) => GetKey(Name(key));
        public static bool GetKeyDown(string name) => Host.down.Contains(name.ToLowerInvariant());
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
        public static bool GetKeyUp(string name) => Host.up.Contains(name.ToLowerInvariant());
        public static bool GetKeyUp(KeyCode key) => GetKeyUp(Name(key));
        public static bool anyKeyDown => Host.down.Count > 0;
        public static string inputString => Host.inputString;
        public static float GetAxis(string axis) => Host.axes.TryGetValue(axis, out var v) ? v : 0;
        public static float GetAxisRaw(string axis) => Math.Sign(GetAxis(axis));
        public static string[] GetJoystickNames() => Host.joysticks;
        public static Vector3 mousePosition => Host.mousePosition;
    }

    /// <summary>An in-memory store; a key read with another type than it was written with gives the default.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> store = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => store[key] = value;
        public static void SetFloat(string key, float value) => store[key] = value;
        public static void SetString(string key, string value) => store[key] = value;
        public static int GetInt(string key) => store.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => store.TryGetValue(key, out var v) && v is float f ? f : 0;
        public static string GetString(string key) => store.TryGetValue(key, out var v) && v is string s ? s : "";
        public static bool HasKey(string key) => store.ContainsKey(key);
        public static void DeleteKey(string key) => store.Remove(key);
        public static void DeleteAll() => store.Clear();
    }

    public static class Application
    {
        /// <summary>The StreamingAssets folder beside the build output, or the folder UNITY_STREAMING_ASSETS names.</summary>
        public static string streamingAssetsPath =>
            Environment.GetEnvironmentVariable("UNITY_STREAMING_ASSETS") ?? Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static void Quit() => Host.quit = true;
        public static void OpenURL(string url) => Host.urls.Add(url);
        public static int loadedLevel => Host.sceneIndex;
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public struct Resolution
    {
        public int width, height;
        public override string ToString() => width + " x " + height;
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
        public static bool fullScreen = true;
        /// <summary>The monitor's modes, as a device reports them.</summary>
        public static Resolution[] resolutions = Modes();
        static Resolution[] Modes() => new[] { (1280, 720), (1600, 900), (1920, 1080) }.Select(m => new Resolution { width = m.Item1, height = m.Item2 }).ToArray();
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
        internal static void Reset() { width = 1920; height = 1080; fullScreen = true; resolutions = Modes(); }
    }

    public static class Cursor { public static bool visible = true; }
    public static class QualitySettings { public static int vSyncCount = 1; }

    /// <summary>Fills the public fields of T from JSON (System.Text.Json).</summary>
    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    /// <summary>A load takes effect at the end of the frame: the current objects are unloaded and the name or index becomes the active scene.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string name) => Host.LoadScene(name);
        public static void LoadScene(int index) => Host.LoadScene(index);
        public static Scene GetActiveScene() => new Scene { buildIndex = Host.sceneIndex, name = Host.scene };
    }
}
