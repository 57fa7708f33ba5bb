// Stand-in for Xamarin.Essentials' Connectivity (no device): the stand-in device is always on the Internet, so no change is ever reported.
using System;

namespace Xamarin.Essentials
{
    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged
        {
            add { }
            remove { }
        }
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        ConnectivityChangedEventArgs() { }

        public NetworkAccess NetworkAccess { get; }
    }

    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4,
    }
}
