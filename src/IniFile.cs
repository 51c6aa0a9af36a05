/*
 * Keeps settings in a text file of [Section] headers and key=value lines by reading the whole
 * file, editing it as a list of lines and writing it back. Section and key names are compared
 * exactly, and case counts.
 */
using System.Collections.Generic;
using System.IO;

namespace Ini
{
    /// <summary>
    /// Reads and writes a plain INI text file: [Section] lines followed by key=value lines.
    /// </summary>
    public class IniFile
    {
        private string path;

        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
            // Only the first header with this name is used, so keys in a repeated section further
            // down are never updated.
            int start = lines.FindIndex(l => l.Trim() == "[" + Section + "]");
            if (start < 0)
            {
                // A missing file or section gets the header and the key appended at the end.
                lines.Add("[" + Section + "]");
                lines.Add(Key + "=" + Value);
            }
            else
            {
                int i = start + 1;
                while (i < lines.Count && !lines[i].TrimStart().StartsWith("["))
                {
                    if (KeyOf(lines[i]) == Key)
                    {
                        lines[i] = Key + "=" + Value;
                        File.WriteAllLines(path, lines);
                        return;
                    }
                    i++;
                }
                // A new key goes after the section's last line, before the next header. For
                // example, with [Time] followed by [X], a new Time key lands just above [X].
                lines.Insert(i, Key + "=" + Value);
            }
            File.WriteAllLines(path, lines);
        }

        public string IniReadValue(string Section, string Key)
        {
            if (!File.Exists(path)) return "";
            bool inSection = false;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.TrimStart().StartsWith("["))
                    inSection = line.Trim() == "[" + Section + "]";
                else if (inSection && KeyOf(line) == Key)
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            // Both a missing file and a missing key read as an empty string, so callers can't tell
            // them apart from a stored empty value.
            return "";
        }

        private static string KeyOf(string line)
        {
            int eq = line.IndexOf('=');
            // Null for lines without '=', so such lines never match a key.
            return eq < 0 ? null : line.Substring(0, eq).Trim();
        }
    }
}
