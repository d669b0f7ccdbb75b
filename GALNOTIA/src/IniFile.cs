/*
 * Reads an INI file: "[SECTION]" headers and "KEY=VALUE" lines; ';' and '#' start comment lines.
 * Section and key names are matched without regard to case; a missing key gives null.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GALNOTIA
{
    public class IniFile
    {
        private readonly Dictionary<string, Dictionary<string, string>> _sections =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public void Load(string fileName)
        {
            _sections.Clear();
            Dictionary<string, string> section = null;
            foreach (string raw in File.ReadAllLines(fileName))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                    continue;
                if (line[0] == '[' && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    if (!_sections.TryGetValue(name, out section))
                        _sections[name] = section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (section != null && eq > 0)
                    section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }

        public string GetKeyValue(string section, string key)
        {
            Dictionary<string, string> keys;
            string value;
            return _sections.TryGetValue(section, out keys) && keys.TryGetValue(key, out value) ? value : null;
        }
    }
}
