/*
 * Reads the display rotation through the Android context a page carries and maps it to a
 * DeviceOrientations value. When the page or its context is missing, it falls back to Portrait.
 * Init is empty, so GetOrientation needs no setup call first.
 */
using GalreNix;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Xamarin.Forms;

namespace GalreNix.Droid
{
    public class DeviceOrientation_Android : IDeviceOrientation
    {
        public DeviceOrientation_Android()
        {
        }

        // Call this in the Activity, or the boot statement in MainActivity.cs
        public static void Init()
        {
        }

        // Public API for querying orientation
        public DeviceOrientations GetOrientation( IndigoContentPage page)
        {
            if(page != null)
            {
                // IndigoContentPageRenderer sets AndroidContext when the page is rendered, so a
                // page queried before then gets the Portrait fallback.
                Context context = page.AndroidContext as Context;

                if(context != null)
                {
                    IWindowManager manager = context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
                    var rotation = manager.DefaultDisplay.Rotation;
                    // Rotation90 and Rotation270 are the quarter turns; Rotation0 and Rotation180
                    // count as not landscape.
                    bool isLandscape = rotation == SurfaceOrientation.Rotation90 || rotation == SurfaceOrientation.Rotation270;

                    if (!isLandscape)
                    {
                        return DeviceOrientations.Landscape;
                    }

                    return DeviceOrientations.Portrait;
                }
            }

            return DeviceOrientations.Portrait;
        }

    }
}
