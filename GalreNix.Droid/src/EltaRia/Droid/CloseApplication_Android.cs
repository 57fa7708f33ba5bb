using System;
using GalreNix;
using Android.App;
using Java.Lang;        ////// For Exit -- System.Environment.Exit(n) does not work

namespace EltaRia.Droid
{
    /// <summary>
    /// Finishes every activity in the task and then ends the process, since finishing alone leaves
    /// it running.
    /// </summary>
    public class CloseApplication_Android : ICloseApplication
    {
        [Obsolete]
        public void CloseApplication()
        {
            var activity = (Activity)Xamarin.Forms.Forms.Context;
            activity.FinishAffinity();
            JavaSystem.Exit(0);             ////// Calling this because finish is not truly exiting
        }
    }
}
