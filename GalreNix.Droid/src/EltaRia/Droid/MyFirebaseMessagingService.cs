/*
 * Handles incoming push messages on Android by turning the notification body into an action. When
 * a connection exists and secure storage records a logged-in user, the body "EXPORT_DATA" or
 * "IMPORT_DATA" opens the matching database page on the UI thread. Any other body, null included,
 * runs a server update between two MessagingCenter messages. Without a connection or a login, the
 * message is only logged.
 */
using System;
using Android.App;
using Firebase.Messaging;
using Xamarin.Essentials;

namespace EltaRia.Droid
{
    [Service(Exported = false), IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class MyFirebaseMessagingService : FirebaseMessagingService
    {
        const string TAG = "MyFirebaseMsgService";
        public override void OnMessageReceived(RemoteMessage message)
        {
            Android.Util.Log.Debug(TAG, "From: " + message.From);
            Android.Util.Log.Debug(TAG, "Notification Message Body: " + message.GetNotification()?.Body);
            string szNotificationMessage = message.GetNotification()?.Body;
            if (GalreNix.Radius360XGlobal.IsConnection())
            {
                // The login check is awaited synchronously, so the handler thread blocks until
                // secure storage answers, and false ends handling with nothing done.
                var response = AuthenticateLogin().GetAwaiter().GetResult();
                if (!response)
                {
                    return;
                }
                Xamarin.Forms.Page navigationScreen = new Xamarin.Forms.Page();
                if (szNotificationMessage == "EXPORT_DATA")
                {
                    navigationScreen = new GalreNix.ExportDatabasePage("EXPORT_DATA");
                    // Navigation has to run on the main thread, so the push is queued there and
                    // the handler returns without waiting for it.
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                    {

                        Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(navigationScreen);

                    });
                    return;
                }
                else if (szNotificationMessage == "IMPORT_DATA")
                {
                    navigationScreen = new GalreNix.ImportDatabasePage("IMPORT_DATA");
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                    {
                        Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(navigationScreen);

                    });
                    return;
                }

                // The start message goes out before the sync date is stamped and the update runs;
                // the "update" message is sent only after UpdateServer returns.
                Xamarin.Forms.MessagingCenter.Send("STARTLOAD", "startloading");
                GalreNix.Radius360XGlobal.SetStartSyncDate(System.DateTime.UtcNow.ToString());
                GalreNix.Radius360XGlobal.UpdateServer();
                Xamarin.Forms.MessagingCenter.Send("FROM_WHOLE_UPDATE", "update");
            }

        }

        private async System.Threading.Tasks.Task<bool> AuthenticateLogin()
        {
            try
            {
                var results = await SecureStorage.GetAsync("IsuserLoggedIn");
                string result = results;
                // A missing key gives null, so Equals throws and the catch reports not logged in;
                // only the exact text "Yes" counts as logged in.
                if (result.Equals("Yes"))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
