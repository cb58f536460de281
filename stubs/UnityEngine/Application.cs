// Stand-in for Unity's Application, Debug and PlayerPrefs: the log goes to standard output, an
// opened URL is printed, and PlayerPrefs are kept in a file in the persistent data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// Both fields can be set here, unlike Unity's read-only properties; changing the data path
        /// makes PlayerPrefs read the file in the new folder on next use.
        /// </summary>
        public static string persistentDataPath = ".";

        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary>Each line of the file is "type key value": i for int, f for float, s for string.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> prefs;
        private static string loadedPath;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        private static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs != null && loadedPath == FilePath) return prefs;
                loadedPath = FilePath;
                prefs = new Dictionary<string, string>();
                if (File.Exists(loadedPath))
                    foreach (string line in File.ReadAllLines(loadedPath))
                    {
                        string[] parts = line.Split(new[] { '\t' }, 2);
                        if (parts.Length == 2) prefs[parts[0]] = parts[1];
                    }
                return prefs;
            }
        }

        private static string Get(string type, string key)
        {
            string value;
            return Prefs.TryGetValue(type + " " + key, out value) ? value : null;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string v = Get("i", key);
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string v = Get("f", key);
            return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get("s", key) ?? defaultValue;
        }

        public static void SetInt(string key, int value) { Set("i", key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set("f", key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set("s", key, value); }

        private static void Set(string type, string key, string value)
        {
            Prefs.Remove("i " + key);
            Prefs.Remove("f " + key);
            Prefs.Remove("s " + key);
            Prefs[type + " " + key] = value;
        }

        /// <summary>
        /// Only this writes the file; unlike Unity, nothing is saved when the application quits.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pref in Prefs) lines.Add(pref.Key + "\t" + pref.Value);
            File.WriteAllLines(FilePath, lines);
        }
    }
}
