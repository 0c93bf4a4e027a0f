// Stand-in for the Unity engine's PlayerPrefs, written for the game's scripts from what they call.
// Save writes them to a plain text file in the working folder, a line a key (name, type and value
// between tabs), which the next start reads back.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return prefs.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return prefs.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static string GetString(string key)
        {
            return prefs.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pref in prefs)
                lines.Add(pref.Key + "\t" + (pref.Value is int ? "int" : "string") + "\t" + pref.Value);
            File.WriteAllLines(FileName, lines);
            Debug.Log("[engine] PlayerPrefs saved");
        }

        internal static void Load()
        {
            prefs.Clear();
            if (!File.Exists(FileName)) return;
            foreach (string line in File.ReadAllLines(FileName))
            {
                string[] pref = line.Split(new[] { '\t' }, 3);
                prefs[pref[0]] = pref[1] == "int" ? (object)int.Parse(pref[2]) : pref[2];
            }
        }
    }
}
