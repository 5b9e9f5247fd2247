// Stand-in for Unity's UnityEngine.PlayerPrefs: a key/value file under persistentDataPath, read on first use and
// written on every change (see README).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        // One entry per line: <kind> TAB <escaped key> TAB <escaped value>, kind i/f/s.
        static Dictionary<string, object> Values
        {
            get
            {
                string file = FilePath;
                if (values != null && loadedFrom == file) return values;
                values = new Dictionary<string, object>();
                loadedFrom = file;
                if (!File.Exists(file)) return values;
                foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length != 3) continue;
                    string key = Unescape(parts[1]), raw = Unescape(parts[2]);
                    switch (parts[0])
                    {
                        case "i": values[key] = int.Parse(raw, CultureInfo.InvariantCulture); break;
                        case "f": values[key] = float.Parse(raw, CultureInfo.InvariantCulture); break;
                        default: values[key] = raw; break;
                    }
                }
                return values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Every set rewrites the whole file at once; Unity keeps changes in memory and writes them
        /// to disk only on Save or when the application quits.
        /// </summary>
        static void Set(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            // A removed key also rewrites the file at once, unlike Unity, which writes the
            // deletion only on Save or quit.
            if (Values.Remove(key)) Save();
        }

        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> e in Values)
            {
                string kind = e.Value is int ? "i" : e.Value is float ? "f" : "s";
                string raw = e.Value is float ? ((float)e.Value).ToString("R", CultureInfo.InvariantCulture) : System.Convert.ToString(e.Value, CultureInfo.InvariantCulture);
                sb.Append(kind).Append('\t').Append(Escape(e.Key)).Append('\t').Append(Escape(raw)).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
        }

        // Drops the in-memory copy; the next use reads the file again.
        internal static void Forget()
        {
            values = null;
            loadedFrom = null;
        }
    }
}
