// Stand-in for Unity's UnityEngine.PlayerPrefs: int/float/string values kept in a JSON file (PlayerPrefs.json) under the data root.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly object s_lock = new object();
        static Dictionary<string, string[]> s_values;   // key -> [kind ("i", "f", "s"), value]

        static string FilePath { get { return Path.Combine(Application.DataRoot, "PlayerPrefs.json"); } }

        static Dictionary<string, string[]> Values
        {
            get
            {
                if (s_values != null) return s_values;
                s_values = new Dictionary<string, string[]>();
                try
                {
                    if (File.Exists(FilePath))
                        s_values = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath)) ?? s_values;
                }
                catch (Exception e)
                {
                    Debug.LogWarning("PlayerPrefs: unreadable " + FilePath + ": " + e.Message);
                }
                return s_values;
            }
        }

        internal static void Reload() { lock (s_lock) s_values = null; }

        static void Write()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        static void Set(string key, string kind, string value)
        {
            lock (s_lock)
            {
                Values[key] = new[] { kind, value };
                // Every change is written to disk at once, unlike Unity, which holds changes in
                // memory until Save or quit.
                Write();
            }
        }

        static string Get(string key, string kind)
        {
            lock (s_lock)
            {
                string[] v;
                return Values.TryGetValue(key, out v) && v.Length == 2 && v[0] == kind ? v[1] : null;
            }
        }

        public static void SetInt(string key, int value) { Set(key, "i", value.ToString(CultureInfo.InvariantCulture)); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key, "i");
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value) { Set(key, "f", value.ToString("R", CultureInfo.InvariantCulture)); }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue)
        {
            string v = Get(key, "f");
            return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
        }

        public static void SetString(string key, string value) { Set(key, "s", value ?? ""); }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue) { return Get(key, "s") ?? defaultValue; }

        public static bool HasKey(string key)
        {
            lock (s_lock) return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            lock (s_lock)
            {
                if (Values.Remove(key)) Write();
            }
        }

        public static void DeleteAll()
        {
            lock (s_lock)
            {
                Values.Clear();
                Write();
            }
        }

        public static void Save()
        {
            lock (s_lock) Write();
        }
    }
}
