// Stand-in for Mono.Android's Android.App (no device): activities, services and their attributes.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Activity : ContextWrapper
    {
        public virtual IWindowManager WindowManager { get; } = new Views.WindowManager();

        public virtual LayoutInflater LayoutInflater => new LayoutInflater(this);

        public virtual bool IsFinishing { get; private set; }

        // What the system calls to move the activity through its lifecycle (hidden on Android, where
        // ActivityThread calls them on the main thread); the launcher calls them the same way.
        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        public void PerformStart() => OnStart();

        public void PerformResume() => OnResume();

        public void PerformPause() => OnPause();

        public void PerformStop() => OnStop();

        public void PerformDestroy() => OnDestroy();

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnStart() { }

        protected virtual void OnResume() { }

        protected virtual void OnPause() { }

        protected virtual void OnStop() { }

        protected virtual void OnDestroy() { }

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        // The hardware back key: by default it finishes the activity.
        public virtual void OnBackPressed() => Finish();

        public virtual void Finish() => IsFinishing = true;

        // Runs the action now on the main thread, otherwise posts it to the main thread.
        public void RunOnUiThread(Action action)
        {
            if (Looper.MyLooper() == Looper.MainLooper)
                action();
            else
                new Handler(Looper.MainLooper).Post(action);
        }

        public void RequestPermissions(string[] permissions, int requestCode) { }

        // This activity is the app's only one, so finishing the task's activities finishes it.
        public void FinishAffinity() => Finish();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Application : ContextWrapper { }

    public class Service : ContextWrapper { }

    public sealed class PendingIntent : Java.Lang.Object
    {
        PendingIntent() { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
    }
}
