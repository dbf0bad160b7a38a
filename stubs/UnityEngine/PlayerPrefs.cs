// Stand-in for Unity's PlayerPrefs: kept in a file under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> all
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, string>();
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] kv = line.Split(' ');
                        if (kv.Length == 2) prefs[unescape(kv[0])] = unescape(kv[1]);
                    }
                return prefs;
            }
        }

        // one line a key: key and value in base64, so any text survives
        static string escape(string s) { return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(s)); }
        static string unescape(string s) { return System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(s)); }

        public static void Save()
        {
            File.WriteAllLines(file, all.Select(p => escape(p.Key) + " " + escape(p.Value)).ToArray());
        }

        /// <summary>
        /// Every set writes the whole file to disk at once in this stub, while Unity keeps changes
        /// in memory until Save is called or the application quits.
        /// </summary>
        static void set(string key, string value) { all[key] = value; Save(); }
        public static void SetString(string key, string value) { set(key, value ?? string.Empty); }
        public static void SetInt(string key, int value) { set(key, value.ToString()); }
        public static void SetFloat(string key, float value) { set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { string v; return all.TryGetValue(key, out v) ? v : defaultValue; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string v; int i; return all.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { string v; float f; return all.TryGetValue(key, out v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : defaultValue; }
        public static bool HasKey(string key) { return all.ContainsKey(key); }
        public static void DeleteKey(string key) { if (all.Remove(key)) Save(); }
        public static void DeleteAll() { all.Clear(); Save(); }
    }
}
