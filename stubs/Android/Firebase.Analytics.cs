// Stand-in for Xamarin.Firebase.Analytics' Firebase.Analytics (no device, no Google Play services): the events
// that the app logs are queued for upload as on a device, here as lines of google_app_measurement.log in the
// app's files folder ("time name key=value ..."), and nothing is uploaded.
using System;
using System.IO;
using System.Linq;
using Android.Content;
using Android.OS;
using Environment = System.Environment;

namespace Firebase.Analytics
{
    public sealed class FirebaseAnalytics : Java.Lang.Object
    {
        static readonly object mg_lock = new object();
        static FirebaseAnalytics mg_instance;

        FirebaseAnalytics() { }

        public static FirebaseAnalytics GetInstance(Context context)
        {
            lock (mg_lock)
                return mg_instance ?? (mg_instance = new FirebaseAnalytics());
        }

        public void LogEvent(string name, Bundle parameters)
        {
            string sLine = DateTime.UtcNow.ToString("O") + " " + name;
            if (parameters != null)
                sLine += string.Concat(parameters.Values.Select(p => " " + p.Key + "=" + p.Value));
            string sFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "google_app_measurement.log");
            lock (mg_lock)
                File.AppendAllText(sFile, sLine + Environment.NewLine);
        }

        public static class Event
        {
            public const string ScreenView = "screen_view";
        }

        public static class Param
        {
            public const string ScreenName = "screen_name";
        }
    }
}
