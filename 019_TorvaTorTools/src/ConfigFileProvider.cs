/*
 * Loads an ini file into the in-memory Sections map once, at construction, and answers every read
 * from that map; the file is not read again, so later changes made by others are not seen. Each
 * SetValue, and each RemoveKeyAndValue that removes a key, rewrites the whole file through Flush.
 * Typed reads parse text with the invariant culture and fall back to the caller's default when the
 * key is missing or the text does not convert.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using TorvaTor.Constants;

namespace TorvaTor.Tools
{
    /// <summary>
    /// Reads and writes an ini file ([SECTION] and key=value lines). Section and key names ignore
    /// case. Every SetValue writes the file at once unless the provider is read-only.
    /// </summary>
    public class ConfigFileProvider : IDisposable
    {
        private readonly string _path;
        private readonly Encoding _encoding;
        private readonly bool _readOnly;

        public ConfigFileProvider(string path, Encoding encoding, bool readOnly)
        {
            _path = path;
            // A null encoding falls back to UTF-8 for both reading and writing.
            _encoding = encoding ?? Encoding.UTF8;
            _readOnly = readOnly;
            Sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            // A missing file leaves Sections empty; the first write creates the file and its
            // folder.
            if (File.Exists(_path))
                Read();
        }

        /// <summary>
        /// Section name to its keys and values, in file order.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> Sections { get; }

        private void Read()
        {
            Dictionary<string, string> section = null;
            foreach (var rawLine in File.ReadAllLines(_path, _encoding))
            {
                var line = rawLine.Trim();
                // Comment lines are dropped here, so the next Flush writes the file without them.
                if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // A repeated header returns the existing section, so keys under a second "[A]"
                    // merge into the first, and later values win.
                    section = GetSection(line.Substring(1, line.Length - 2).Trim(), true);
                    continue;
                }
                var separator = line.IndexOf('=');
                // Lines before any header, and lines with no '=' or with '=' first, are ignored.
                // Only the first '=' splits, so "Path = a=b" gives key "Path" and value "a=b".
                if (section != null && separator > 0)
                    section[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
            }
        }

        private Dictionary<string, string> GetSection(string name, bool create)
        {
            Dictionary<string, string> section;
            // With create false, a missing section yields null, which the callers check.
            if (!Sections.TryGetValue(name, out section) && create)
                Sections.Add(name, section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase));
            return section;
        }

        /// <summary>
        /// Writes the whole file; a read-only provider writes nothing.
        /// </summary>
        public void Flush()
        {
            if (_readOnly)
                return;
            var text = new StringBuilder();
            foreach (var section in Sections)
            {
                text.AppendLine("[" + section.Key + "]");
                foreach (var pair in section.Value)
                    text.AppendLine(pair.Key + "=" + pair.Value);
                text.AppendLine();
            }
            var folder = Path.GetDirectoryName(_path);
            // A bare file name has no folder, so no directory is created.
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            File.WriteAllText(_path, text.ToString(), _encoding);
        }

        /// <summary>
        /// The stored text, or defaultValue when the key is missing; with writeDefault a missing
        /// key is stored with the default.
        /// </summary>
        public string GetValue(string section, string key, string defaultValue, bool writeDefault = false)
        {
            string value;
            var keys = GetSection(section, false);
            if (keys != null && keys.TryGetValue(key, out value))
                return value;
            // Storing the default rewrites the file, unless the provider is read-only.
            if (writeDefault)
                SetValue(section, key, defaultValue);
            return defaultValue;
        }

        /// <summary>
        /// The stored number, or defaultValue when the key is missing or not a whole number.
        /// </summary>
        public int GetValue(string section, string key, int defaultValue)
        {
            int value;
            // "12" and " 12 " give 12, while "1.5" or "abc" give the default.
            return int.TryParse(GetValue(section, key, (string)null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public T GetValue<T>(IniValue<T> iniValue)
        {
            var text = GetValue(iniValue.Section, iniValue.Key, (string)null);
            if (text == null)
                return iniValue.DefaultValue;
            try
            {
                // Names and numbers are both accepted, ignoring case, so "0" and "italian" both
                // parse; a number with no named member is still returned as that value.
                if (typeof(T).IsEnum)
                    return (T)Enum.Parse(typeof(T), text, true);
                return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return iniValue.DefaultValue;
            }
        }

        public void SetValue(string section, string key, object value)
        {
            // Numbers are written in the invariant culture, so 1.5 is stored as "1.5"; null is
            // stored as an empty value.
            GetSection(section, true)[key] = Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
            Flush();
        }

        public void SetValue<T>(IniValue<T> iniValue, T value)
        {
            SetValue(iniValue.Section, iniValue.Key, value);
        }

        public void RemoveKeyAndValue(string section, string key)
        {
            var keys = GetSection(section, false);
            // The file is rewritten only when the key existed.
            if (keys != null && keys.Remove(key))
                Flush();
        }

        /// <summary>
        /// No file stays open between calls, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
