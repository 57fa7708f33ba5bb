// Stand-in for Xamarin.Firebase.Messaging's Firebase.Messaging (no device): no message ever arrives,
// since the stand-in has no Google Play services to deliver one.
namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Android.App.Service
    {
        public virtual void OnMessageReceived(RemoteMessage message) { }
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
