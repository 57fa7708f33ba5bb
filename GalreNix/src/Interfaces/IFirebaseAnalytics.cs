/*
 * Sends Firebase Analytics events with no parameters, with one name-value pair, or with a
 * dictionary of pairs, and sets the current screen name.
 */
using System.Collections.Generic;

namespace GalreNix.Interfaces
{
    public interface IFirebaseAnalytics
    {
        void SendEvent(string eventId);
        void SendEvent(string eventId, string paramName, string value);
        void SendEvent(string eventId, IDictionary<string, string> parameters);

        void SetScreenName(string name);
    }
}
