// Stand-in for the Unity engine API's value types and static services that src/ calls: vectors,
// colours, time, input, platform, saved preferences, screen, GUI, logging and scene loading.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => "(" + x.ToString("f2") + ", " + y.ToString("f2") + ", " + z.ToString("f2") + ")";
    }

    /// <summary>Holds the Euler angles of a turn about the x, y or z axis, the only turns src/ makes.</summary>
    public struct Quaternion
    {
        internal Vector3 Euler;

        public static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion { Euler = axis * angle };
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color yellow => new Color(1f, 0.92f, 0.016f, 1f);
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => source.Next(min, max);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    /// <summary>No device is rebuilt: input holds what the host sets.</summary>
    public static class Input
    {
        public static Vector3 acceleration { get; set; }

        public static float GetAxis(string axisName) => Engine.Axes.TryGetValue(axisName, out var value) ? value : 0f;
    }

    public enum RuntimePlatform { Android, WindowsEditor }

    public static class Application
    {
        /// <summary>
        /// The property is settable here so the host can choose a platform. In Unity it is
        /// read-only and reports the device.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
    }

    /// <summary>Saved preferences, kept in memory.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> Saved = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) =>
            Saved.TryGetValue(key, out var value) && value is int number ? number : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0f) =>
            Saved.TryGetValue(key, out var value) && value is float number ? number : defaultValue;

        public static void SetInt(string key, int value) => Saved[key] = value;

        public static void SetFloat(string key, float value) => Saved[key] = value;

        public static bool HasKey(string key) => Saved.ContainsKey(key);

        /// <summary>
        /// This does nothing: values live only in Saved for the process. Unity writes them to disk.
        /// </summary>
        public static void Save() { }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at a 1080 by 1920 portrait screen, where Unity reports the real screen
        /// or window size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    /// <summary>No renderer is rebuilt: GUI keeps its colour and depth and draws nothing.</summary>
    public static class GUI
    {
        public static Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
        public static int depth { get; set; }

        public static void DrawTexture(Rect position, Texture2D image) { }
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message.ToString());

        public static void LogError(object message) => Write("Error: " + message);

        static void Write(string line)
        {
            Engine.Log.Add(line);
            Console.WriteLine(line);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.PendingScene = sceneName;
    }
}
