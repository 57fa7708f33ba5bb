// Stand-in storage behind Xamarin.Essentials' SecureStorage and Preferences (no device): "key=value" lines, both escaped,
// in a file in the app's files folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Xamarin.Essentials
{
    sealed class SettingsFile
    {
        readonly object m_lock = new object();
        readonly string m_sName;

        public SettingsFile(string sName) => m_sName = sName;

        string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), m_sName);

        public string Get(string key)
        {
            lock (m_lock)
                return Read().TryGetValue(key, out string value) ? value : null;
        }

        public void Set(string key, string value)
        {
            lock (m_lock)
            {
                Dictionary<string, string> values = Read();
                values[key] = value;
                // Keys and values are written as escaped plain text with no encryption, where
                // Xamarin.Essentials' SecureStorage on Android encrypts values with an Android
                // keystore key.
                File.WriteAllLines(FilePath, values.Select(pair => Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value)));
            }
        }

        Dictionary<string, string> Read()
        {
            var values = new Dictionary<string, string>();
            if (!File.Exists(FilePath))
                return values;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                    values[Uri.UnescapeDataString(line.Substring(0, equals))] = Uri.UnescapeDataString(line.Substring(equals + 1));
            }
            return values;
        }
    }
}
