// Stand-in for Xamarin.Essentials' SecureStorage (no device): the values are kept in a file in the app's files folder.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        static readonly SettingsFile mg_file = new SettingsFile("SecureStorage.txt");

        public static Task<string> GetAsync(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException(nameof(key));
            return Task.FromResult(mg_file.Get(key));
        }

        public static Task SetAsync(string key, string value)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException(nameof(key));
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            mg_file.Set(key, value);
            return Task.CompletedTask;
        }
    }
}
