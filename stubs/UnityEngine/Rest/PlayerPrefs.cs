// Stand-in for the Unity engine: PlayerPrefs, kept in a text file that the next start reads back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Ints and strings by key. The file holds one entry a line: "i" or "s", a tab, the key, a tab,
    /// the value, with backslash, tab, carriage return and line feed escaped.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string filePath;

        /// <summary> Host side: reads the file at path (or starts empty) and saves to it from then on. </summary>
        public static void Open(string path)
        {
            filePath = Path.GetFullPath(path);
            // Open drops every value held in memory, including ones not yet saved, before it reads
            // the file.
            values.Clear();
            if (!File.Exists(filePath))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(filePath, Encoding.UTF8))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3)
                {
                    continue;
                }
                string key = Unescape(parts[1]);
                string text = Unescape(parts[2]);
                if (parts[0] == "i")
                {
                    int number;
                    if (int.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out number))
                    {
                        values[key] = number;
                    }
                }
                else if (parts[0] == "s")
                {
                    values[key] = text;
                }
            }
        }

        static void EnsureOpen()
        {
            if (filePath == null)
            {
                // Unlike Unity, which keeps preferences in the platform's own storage, this stub
                // falls back to a text file named playerprefs.txt, resolved against the current
                // working directory, when the host never called Open.
                Open("playerprefs.txt");
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            EnsureOpen();
            object value;
            if (values.TryGetValue(key, out value) && value is int)
            {
                return (int)value;
            }
            return defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            EnsureOpen();
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return GetString(key, string.Empty);
        }

        public static string GetString(string key, string defaultValue)
        {
            EnsureOpen();
            object value;
            if (values.TryGetValue(key, out value) && value is string)
            {
                return (string)value;
            }
            return defaultValue;
        }

        public static void SetString(string key, string value)
        {
            EnsureOpen();
            values[key] = value ?? string.Empty;
        }

        public static bool HasKey(string key)
        {
            EnsureOpen();
            return values.ContainsKey(key);
        }

        /// <summary> Writes every entry to the file. </summary>
        public static void Save()
        {
            EnsureOpen();
            // Unity also writes preferences to disk when the application quits. This stub writes
            // only here, so values set after the last Save are lost when the process ends.
            StringBuilder text = new StringBuilder();
            List<string> keys = new List<string>(values.Keys);
            keys.Sort(StringComparer.Ordinal);
            foreach (string key in keys)
            {
                object value = values[key];
                if (value is int)
                {
                    text.Append("i\t").Append(Escape(key)).Append('\t')
                        .Append(((int)value).ToString(System.Globalization.CultureInfo.InvariantCulture)).Append('\n');
                }
                else
                {
                    text.Append("s\t").Append(Escape(key)).Append('\t').Append(Escape((string)value)).Append('\n');
                }
            }
            string directory = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
            string temp = filePath + ".tmp";
            File.WriteAllText(temp, text.ToString(), new UTF8Encoding(false));
            File.Move(temp, filePath, true);
        }

        static string Escape(string s)
        {
            StringBuilder b = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                switch (c)
                {
                    case '\\': b.Append("\\\\"); break;
                    case '\t': b.Append("\\t"); break;
                    case '\r': b.Append("\\r"); break;
                    case '\n': b.Append("\\n"); break;
                    default: b.Append(c); break;
                }
            }
            return b.ToString();
        }

        static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    i++;
                    switch (s[i])
                    {
                        case 't': b.Append('\t'); break;
                        case 'r': b.Append('\r'); break;
                        case 'n': b.Append('\n'); break;
                        default: b.Append(s[i]); break;
                    }
                }
                else
                {
                    b.Append(c);
                }
            }
            return b.ToString();
        }
    }
}
