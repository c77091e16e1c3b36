// Stand-in for UnityEngine.PlayerPrefs: values kept in memory and written by Save to the file
// PlayerPrefs.txt under Application.persistentDataPath (one "kind<TAB>key<TAB>value" line each), so they
// survive a new process. Read again when the folder changes (GAME_DATA_DIR) or after Host.Reset.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> sValues;
        private static string sLoadedFrom;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        private static Dictionary<string, object> Values
        {
            get
            {
                string path = FilePath;
                // Changing persistentDataPath loads the store again from the new folder's file,
                // which drops every value set since the last Save, even after switching back to
                // the old folder. Unity, unlike this stub, keeps one in-memory store for the whole
                // process.
                if (sValues == null || sLoadedFrom != path)
                {
                    sValues = new Dictionary<string, object>();
                    sLoadedFrom = path;
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                        {
                            string[] p = line.Split('\t');
                            if (p.Length != 3) continue;
                            string key = Unescape(p[1]), v = Unescape(p[2]);
                            if (p[0] == "i") sValues[key] = int.Parse(v, CultureInfo.InvariantCulture);
                            else if (p[0] == "f") sValues[key] = float.Parse(v, CultureInfo.InvariantCulture);
                            else sValues[key] = v;
                        }
                    }
                }
                return sValues;
            }
        }

        /// <summary>Forgets unsaved values (as a new process would); used by Host.Reset.</summary>
        internal static void Unload()
        {
            sValues = null;
            sLoadedFrom = null;
        }

        private static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        private static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteAll() => Values.Clear();

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void SetString(string key, string value) => Values[key] = value ?? "";

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static string GetString(string key) => GetString(key, "");

        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var pair in Values)
            {
                string kind = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
                string v = pair.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture)
                    : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
                sb.Append(kind).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(v)).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }
    }
}
