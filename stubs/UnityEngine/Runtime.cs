// Stand-in for Unity's engine (not Unity): values, time, input, prefs, resources, scenes and web
// requests, as far as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Quaternion
    {
    }

    public static class Time
    {
        /// <summary>Fixed: every frame lasts the same.</summary>
        public static float deltaTime { get { return 0.02f; } }

        public static float time { get; internal set; }
    }

    public static class Input
    {
        /// <summary>The value the host side set, else 0.</summary>
        public static float GetAxis(string axisName) { return Host.axes.GetValueOrDefault(axisName); }
    }

    public static class Screen
    {
        public static int height { get { return 720; } }
    }

    public static class Application
    {
        public static string streamingAssetsPath { get { return Path.Combine(Environment.CurrentDirectory, "StreamingAssets"); } }

        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
    }

    /// <summary>Kept in memory.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static string GetString(string key) { return values.GetValueOrDefault(key) as string ?? string.Empty; }

        public static void SetString(string key, string value) { values[key] = value; }

        public static int GetInt(string key) { return values.GetValueOrDefault(key) is int value ? value : 0; }

        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public static class Resources
    {
        /// <summary>The prefab that the host side registered under that path.</summary>
        public static Object Load(string path) { return Host.prefabs.GetValueOrDefault(path); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A real HTTP GET. It is done when the constructor returns; a coroutine that yields it resumes next frame.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();

        public WWW(string url) { text = client.GetStringAsync(url).GetAwaiter().GetResult(); }

        public string text { get; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    /// <summary>No scene files: the host side builds the objects that a loaded scene holds.</summary>
    public static class SceneManager
    {
        internal static Scene active;

        public static Scene GetActiveScene() { return active; }

        /// <summary>At the end of the frame, every object not kept by DontDestroyOnLoad goes.</summary>
        public static void LoadScene(string sceneName) { Host.sceneToLoad = new Scene { name = sceneName, buildIndex = -1 }; }

        public static void LoadScene(int sceneBuildIndex) { Host.sceneToLoad = new Scene { buildIndex = sceneBuildIndex }; }
    }
}
