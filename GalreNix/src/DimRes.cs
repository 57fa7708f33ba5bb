/*
 * Picks per-platform sizes from the runtime platform name and exposes them as shared layout
 * values, with UWP and WPF sharing the Windows value.
 */
namespace GalreNix
{
    using Xamarin.Forms;

    public static class DimRes
    {
        public static int DimResOnPlatform(int iOS, int Android, int Windows)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    return iOS;
                case Device.Android:
                    return Android;
                case Device.UWP:
                    return Windows;
                case "WPF":
                    return Windows;
                default:
                    // Any other platform gets 0, which makes every dimension below zero.
                    return 0;
            }
        }

        public static readonly double ButtonHeight = DimResOnPlatform(40, 50, 40);
        public static readonly double ButtonSmallHeight = DimResOnPlatform(20, 25, 20);
        /// <summary>
        /// The int result converts to an absolute GridLength.
        /// </summary>
        public static readonly GridLength GridHeight = DimResOnPlatform(40, 50, 40);
        public static readonly string CopyrightIOS = "Copyright 2018 Example Corp.";
    }
}
