/*
 * Turns an event id and optional string parameters into one Firebase Analytics log call, and every
 * overload ends in the dictionary form of SendEvent. A screen name is sent as the screen_view
 * event with its screen-name parameter.
 */
using System.Collections.Generic;
using Android.OS;
using Firebase.Analytics;
using GalreNix.Interfaces;

namespace EltaRia.Droid.Services
{
    /// <summary>
    /// The screens' analytics events, logged through Firebase Analytics: an event with its
    /// parameters, and the screen shown as Firebase's screen_view event.
    /// </summary>
    public class FirebaseAnalyticsService : IFirebaseAnalytics
    {
        public void SendEvent(string eventId)
        {
            SendEvent(eventId, null);
        }

        public void SendEvent(string eventId, string paramName, string value)
        {
            SendEvent(eventId, new Dictionary<string, string> { { paramName, value } });
        }

        public void SendEvent(string eventId, IDictionary<string, string> parameters)
        {
            // With no parameters the bundle stays null, so the event is logged without parameters
            // rather than with an empty bundle.
            Bundle bundle = null;
            if (parameters != null)
            {
                bundle = new Bundle();
                foreach (KeyValuePair<string, string> parameter in parameters)
                {
                    // Every value is sent as a string, and a duplicate key cannot occur because
                    // the source is a dictionary.
                    bundle.PutString(parameter.Key, parameter.Value);
                }
            }
            // The Forms context is the Android context used to get the Firebase instance on every
            // call.
            FirebaseAnalytics.GetInstance(Xamarin.Forms.Forms.Context).LogEvent(eventId, bundle);
        }

        public void SetScreenName(string name)
        {
            SendEvent(FirebaseAnalytics.Event.ScreenView, FirebaseAnalytics.Param.ScreenName, name);
        }
    }
}
