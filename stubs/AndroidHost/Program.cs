// The launcher (no device): does what Android does to start the app (creates the MainLauncher activity of GalreNix.Droid
// and moves it through its lifecycle on the main thread), then runs the stand-in screen on the console.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Xamarin.Forms.Platform.Android;

namespace GalreNix.AndroidHost
{
    public static class Program
    {
        const string USAGE = "usage: GalreNix.AndroidHost [--files DIR] [--server HOST:PORT] [--camera IMAGE] [--printer ADDRESS]   (the app's files go to DIR/Documents, default ~/.galrenix;\n"
            + "  --server sets the app's ServerName setting, e.g. localhost:5000 for stubs/Server on this machine;\n"
            + "  --camera gives the device a back camera whose every frame is the image file IMAGE, read anew each time;\n"
            + "  --printer gives the device a Bluetooth adapter bonded to one printer at ADDRESS, e.g. 00:11:22:AA:BB:CC)";

        public static int Main(string[] args)
        {
            string sFiles = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".galrenix");
            string sServer = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--files" && i + 1 < args.Length)
                    sFiles = args[++i];
                else if (args[i] == "--server" && i + 1 < args.Length)
                    sServer = args[++i];
                else if (args[i] == "--camera" && i + 1 < args.Length)
                    Environment.SetEnvironmentVariable("ANDROID_CAMERA_IMAGE", Path.GetFullPath(args[++i]));
                else if (args[i] == "--printer" && i + 1 < args.Length)
                    Environment.SetEnvironmentVariable("ANDROID_BLUETOOTH_PRINTER", args[++i]);
                else
                {
                    Console.Error.WriteLine(USAGE);
                    return 2;
                }
            }
            if (!SetFilesFolder(Path.GetFullPath(sFiles)))
                return 1;
            if (sServer != null)
                Xamarin.Essentials.Preferences.Set("ServerName", sServer);

            Type launcher = FindMainLauncher(Assembly.Load("GalreNix.Droid"));
            if (launcher == null)
            {
                Console.Error.WriteLine("GalreNix.Droid has no activity with [Activity(MainLauncher = true)].");
                return 1;
            }

            Activity activity;
            try
            {
                // The activity is created with no saved state, then started and resumed once, and
                // it is not paused or stopped until the end, unlike Android, which can move it
                // through its lifecycle at any time.
                activity = OnMainThread(() =>
                {
                    var created = (Activity)Activator.CreateInstance(launcher);
                    created.PerformCreate(null);
                    created.PerformStart();
                    created.PerformResume();
                    return created;
                });
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("The activity " + launcher.FullName + " failed to start: " + ex);
                return 1;
            }

            Screen screen = Screen.Current;
            if (screen == null)
                Console.Error.WriteLine("The activity " + launcher.FullName + " loaded no Forms app.");
            else
                RunScreen(screen, activity);

            OnMainThread(() =>
            {
                activity.PerformPause();
                activity.PerformStop();
                activity.PerformDestroy();
                return activity;
            });
            return 0;
        }

        // The app keeps its files in MyDocuments, which on Linux is $HOME/Documents: HOME becomes the given folder.
        static bool SetFilesFolder(string sHome)
        {
            // On Android, MyDocuments is the app's private files folder; here it is the Documents
            // folder under the folder passed in.
            string sDocuments = Path.Combine(sHome, "Documents");
            Directory.CreateDirectory(sDocuments);
            Environment.SetEnvironmentVariable("HOME", sHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", null);
            string sMyDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            if (sMyDocuments != sDocuments)
            {
                Console.Error.WriteLine("MyDocuments is \"" + sMyDocuments + "\", not \"" + sDocuments + "\".");
                return false;
            }
            Console.WriteLine("files: " + sDocuments);
            return true;
        }

        static Type FindMainLauncher(Assembly droid)
        {
            Type[] types;
            try { types = droid.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
            return types.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t)
                && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        }

        // Commands one a line from standard input until quit, the end of input or the activity finishing.
        static void RunScreen(Screen screen, Activity activity)
        {
            bool bEcho = Console.IsInputRedirected;
            string sLine;
            while (!activity.IsFinishing && (sLine = Console.ReadLine()) != null)
            {
                if (bEcho)
                    Console.WriteLine("> " + sLine);
                if (sLine.Trim() == "quit")
                    break;
                string sOutput = screen.Execute(sLine);
                if (sOutput.Length > 0)
                    Console.WriteLine(sOutput);
            }
        }

        static T OnMainThread<T>(Func<T> func)
        {
            var done = new TaskCompletionSource<T>();
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
            {
                try { done.SetResult(func()); }
                catch (Exception ex) { done.SetException(ex); }
            });
            return done.Task.GetAwaiter().GetResult();
        }
    }
}
