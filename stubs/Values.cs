// Stand-in for Unity's value types and static services that the scripts call: Vector3, Color,
// Time, PlayerPrefs (in memory), Application, Debug.DrawLine, Input, Resources, WaitForSeconds,
// HideInInspector and AudioListener.
using System;
using System.Collections.Generic;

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

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        /// <summary>
        /// Any index other than 0 or 1 reads or writes z, where Unity throws
        /// IndexOutOfRangeException outside 0..2.
        /// </summary>
        public float this[int i]
        {
            get => i == 0 ? x : i == 1 ? y : z;
            set
            {
                if (i == 0) x = value;
                else if (i == 1) y = value;
                else z = value;
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        /// <summary>Each angle into 0..360.</summary>
        internal static Vector3 Wrap(Vector3 v) => new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z));

        internal static float Wrap(float a)
        {
            float w = (a % 360 + 360) % 360;
            return w >= 360 ? 0 : w;
        }

        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0);

        public override string ToString() => FormattableString.Invariant($"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})");
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time;
    }

    /// <summary>
    /// Values live only in memory for the run, unlike Unity's PlayerPrefs, which persist between
    /// sessions.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
        public static string Show() => string.Join(" ", System.Linq.Enumerable.Select(values, p => p.Key + "=" + p.Value));
    }

    public enum RuntimePlatform { Android }

    public enum NetworkReachability { NotReachable }

    public static class Application
    {
        /// <summary>
        /// These are fixed values, always Android and never reachable, where Unity reports the real
        /// platform and network state.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static NetworkReachability internetReachability => NetworkReachability.NotReachable;
        public static string loadedLevelName => Engine.scenes[Engine.activeScene].name;

        public static void OpenURL(string url) => Console.WriteLine("open " + url);

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Input
    {
        public static bool GetButtonDown(string buttonName) => Engine.pressed.Contains(buttonName);
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.resources.TryGetValue(path, out Object o) ? o : null;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class HideInInspector : Attribute
    {
    }
}
