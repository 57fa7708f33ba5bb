// Stand-in for Xamarin.Essentials' Preferences (no device): the app's settings, kept in a file in the app's files folder.
namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static readonly SettingsFile mg_file = new SettingsFile("Preferences.txt");

        public static string Get(string key, string defaultValue) => mg_file.Get(key) ?? defaultValue;

        public static void Set(string key, string value) => mg_file.Set(key, value);
    }
}
