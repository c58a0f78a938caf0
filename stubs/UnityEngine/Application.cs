/*
 * Stand-in for Unity's Time, Application, Debug, PlayerPrefs and Handheld. There is no screen or
 * device here: what a player would see or feel is printed as a line. PlayerPrefs are kept in a
 * plain text file, PlayerPrefs.txt in the working folder, or the file that the environment variable
 * PLAYERPREFS_PATH names.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static double clock;

        public static float timeScale = 1f;

        /// <summary>
        /// Game seconds that the current frame lasts: the frame's length times timeScale.
        /// </summary>
        public static float deltaTime { get; private set; }

        public static float time { get { return (float)clock; } }

        public static float realtimeSinceStartup { get; private set; }

        internal static void Advance(float frameLength)
        {
            deltaTime = frameLength * timeScale;
            clock += deltaTime;
            realtimeSinceStartup += frameLength;
        }

        internal static void Reset()
        {
            clock = 0;
            timeScale = 1f;
            deltaTime = 0;
            realtimeSinceStartup = 0;
        }
    }

    public static class Application
    {
        /// <summary>
        /// Frames a second; 30 while it is not set (-1).
        /// </summary>
        public static int targetFrameRate = -1;

        /// <summary>
        /// Sends OnApplicationQuit, saves PlayerPrefs and ends the run.
        /// </summary>
        public static void Quit()
        {
            Engine.Quit();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("[error] " + message);
        }

        public static void DrawLine(Vector3 start, Vector3 end)
        {
            Console.WriteLine("[line] " + start + " - " + end);
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Debug.Log("[vibrate]");
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt"; }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        /// <summary>
        /// Writes every value to the file, a line each: "int" or "string", the key and the value,
        /// separated by tabs.
        /// </summary>
        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in values)
            {
                lines.Add((pair.Value is int ? "int" : "string") + "\t" + pair.Key + "\t" + pair.Value);
            }
            File.WriteAllLines(FilePath, lines);
        }

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 3)
                {
                    values[parts[1]] = parts[0] == "int" ? (object)int.Parse(parts[2]) : parts[2];
                }
            }
        }
    }
}
