using System;
using System.Collections.Generic;
using System.IO;

namespace Utility
{
    /// <summary>
    /// Reads and writes the instrument ini file, ApplicationSettings.iniPathInstrument: lines
    /// "[section]" and "key=value". A backslash in the path is a folder separator.
    /// </summary>
    public static class IniFiles
    {
        /// <summary>
        /// The value of key in section, or null when either is absent.
        /// </summary>
        public static string ReadInstrumentIni(string section, string key)
        {
            string current = null;
            foreach (string line in ReadLines())
            {
                string text = line.Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    current = text.Substring(1, text.Length - 2);
                }
                else if (current == section && text.StartsWith(key + "="))
                {
                    return text.Substring(key.Length + 1);
                }
            }
            return null;
        }

        /// <summary>
        /// Sets key in section to value, creating the file, its folders and the section as needed.
        /// A null key removes the whole section.
        /// </summary>
        public static void WriteInstrumentIni(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int start = lines.IndexOf("[" + section + "]");
            int end = start + 1;
            while (start >= 0 && end < lines.Count && !lines[end].StartsWith("["))
            {
                end++;
            }
            if (key == null)
            {
                if (start >= 0)
                {
                    lines.RemoveRange(start, end - start);
                }
            }
            else if (start < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int found = lines.FindIndex(start + 1, end - start - 1, line => line.StartsWith(key + "="));
                if (found >= 0)
                {
                    lines[found] = key + "=" + value;
                }
                else
                {
                    lines.Insert(end, key + "=" + value);
                }
            }
            string path = FilePath();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
        }

        private static string FilePath()
        {
            return ApplicationSettings.iniPathInstrument.Replace('\\', Path.DirectorySeparatorChar);
        }

        private static List<string> ReadLines()
        {
            string path = FilePath();
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
        }
    }
}
