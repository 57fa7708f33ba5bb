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

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        // The stand-in has no UI thread of its own: the action runs on the caller's thread.
        public void RunOnUiThread(Action action) => action();

        public void RequestPermissions(string[] permissions, int requestCode) { }

        public void FinishAffinity() { }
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
