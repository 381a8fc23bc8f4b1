// Stand-in for the Unity engine's value types and services (Unity is not to be had here, and is
// not rebuilt): only the members that src/ calls. No browser, audio device or renderer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public static Vector3 zero => new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        /// <summary>
        /// The edges count as inside.
        /// </summary>
        public bool Contains(Vector3 p)
        {
            return Math.Abs(p.x - center.x) <= size.x / 2 && Math.Abs(p.y - center.y) <= size.y / 2 && Math.Abs(p.z - center.z) <= size.z / 2;
        }
    }

    public enum KeyCode
    {
        E,
        Escape
    }

    /// <summary>
    /// The host sets what is down; the engine clears it when the frame ends.
    /// </summary>
    public static class Input
    {
        internal static bool mouseDown;
        internal static KeyCode? keyDown;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static bool GetKeyDown(KeyCode key) => keyDown == key;
    }

    /// <summary>
    /// Ints by key, written by Save to a file of key=value lines so that they outlive the program.
    /// </summary>
    public static class PlayerPrefs
    {
        static string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "science-match", "prefs.txt");
        static Dictionary<string, int> values;

        /// <summary>
        /// Setting it reads the values saved there.
        /// </summary>
        public static string FilePath
        {
            get => filePath;
            set { filePath = value; values = null; }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(filePath))
                    {
                        foreach (string line in File.ReadAllLines(filePath))
                        {
                            string[] pair = line.Split('=');
                            values[pair[0]] = int.Parse(pair[1], CultureInfo.InvariantCulture);
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            var lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in Values)
            {
                lines.Add(pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(filePath, lines);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// max is excluded.
        /// </summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
    }

    public static class Time
    {
        /// <summary>
        /// Frames advance by a fixed step.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// There is no browser: the URL is printed.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }

        /// <summary>
        /// The host ends when the frame does.
        /// </summary>
        public static void Quit()
        {
            Engine.quitRequested = true;
        }
    }
}
