// Stand-in for Xamarin.Firebase.Messaging's Firebase.Messaging (no device, no Google Play services): a notification
// message comes from the console's push command, which hands it to the app's messaging service as Google Play
// services does.
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;

namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Android.App.Service
    {
        const string MESSAGING_EVENT = "com.google.firebase.MESSAGING_EVENT";

        public virtual void OnMessageReceived(RemoteMessage message) { }

        /// <summary>
        /// Delivers a notification message with this body to the app: creates the app's service that is registered
        /// for MESSAGING_EVENT ([Service] with that [IntentFilter]) and calls OnMessageReceived on a worker thread,
        /// until it returns. The service's type, or null when the app registers none.
        /// </summary>
        internal static Type Deliver(Assembly app, string body)
        {
            Type[] types;
            try { types = app.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
            Type type = types.FirstOrDefault(t => typeof(FirebaseMessagingService).IsAssignableFrom(t)
                && t.GetCustomAttribute<ServiceAttribute>() != null
                && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(MESSAGING_EVENT)));
            if (type == null)
                return null;
            var service = (FirebaseMessagingService)Activator.CreateInstance(type);
            // The stand-in has no Firebase project, so the message has no sender ID.
            Task.Run(() => service.OnMessageReceived(new RemoteMessage(null, body))).GetAwaiter().GetResult();
            return type;
        }
    }

    public sealed class RemoteMessage : Java.Lang.Object
    {
        readonly Notification notification;

        internal RemoteMessage(string from, string body)
        {
            From = from;
            notification = body == null ? null : new Notification(body);
        }

        public string From { get; }

        public Notification GetNotification() => notification;

        public sealed class Notification : Java.Lang.Object
        {
            internal Notification(string body) { Body = body; }

            public string Body { get; }
        }
    }
}
