// Stand-in for Xamarin.Essentials' SecureStorage (no device): the values are kept in a file in the app's files folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        static readonly object mg_lock = new object();

        // One "key=value" line for each key, both escaped, in the folder the app keeps its databases in.
        static string FilePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SecureStorage.txt");

        public static Task<string> GetAsync(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException(nameof(key));
            lock (mg_lock)
                return Task.FromResult(Read().TryGetValue(key, out string value) ? value : null);
        }

        public static Task SetAsync(string key, string value)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException(nameof(key));
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            lock (mg_lock)
            {
                Dictionary<string, string> values = Read();
                values[key] = value;
                File.WriteAllLines(FilePath, values.Select(pair => Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value)));
            }
            return Task.CompletedTask;
        }

        static Dictionary<string, string> Read()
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
