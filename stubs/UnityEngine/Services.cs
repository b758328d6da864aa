// A plain stand-in for the Unity engine, which can't run here: logging, quitting, input and
// PlayerPrefs, kept in a file in the working folder so that a save outlasts the run.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Host: set once Quit is called; the host's loop ends on it.
        /// </summary>
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }

        /// <summary>
        /// Host: the axis holds the value until it is set again.
        /// </summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        /// <summary>
        /// Host: the key is down in the next frame only.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        internal static void Reset()
        {
            axes.Clear();
            pressed.Clear();
        }
    }

    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Read().TryGetValue(key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return Read().TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static string GetString(string key, string defaultValue)
        {
            return Read().TryGetValue(key, out string value) ? value : defaultValue;
        }

        /// <summary>
        /// Host: forgets every key.
        /// </summary>
        public static void DeleteAll()
        {
            File.Delete(path);
        }

        static Dictionary<string, string> Read()
        {
            if (!File.Exists(path))
            {
                return new Dictionary<string, string>();
            }
            return File.ReadAllLines(path).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
        }

        static void Set(string key, string value)
        {
            Dictionary<string, string> values = Read();
            values[key] = value;
            File.WriteAllLines(path, values.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }
}
