// Stand-in for the maker's shared settings store, which the suite's programs share: here a file of
// key=value lines, read when the repository opens.
using MSAppNS.InstanceRunner;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MSAppNS
{
    public static class PathConstants
    {
        public static string SharedSettingsFile
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Mobisystems", "OfficeSuite", "SharedSettings.ini");
            }
        }
    }
}

namespace OfficeSuite.Settings
{
    public sealed class SharedSettingsRepository : IDisposable
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>
        /// A null encoding reads the file as UTF-8. The process registry is not needed by this stand-in.
        /// </summary>
        public SharedSettingsRepository(string settingsFile, Encoding encoding, ProcessRegistry processRegistry)
        {
            if (File.Exists(settingsFile))
            {
                foreach (string line in File.ReadAllLines(settingsFile, encoding ?? Encoding.UTF8))
                {
                    int separator = line.IndexOf('=');
                    if (separator > 0)
                    {
                        values[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                    }
                }
            }
        }

        /// <summary>
        /// Null when the key is not stored.
        /// </summary>
        public string GetValue(string key)
        {
            values.TryGetValue(key, out string value);
            return value;
        }

        public void Dispose()
        {
            values.Clear();
        }
    }
}
