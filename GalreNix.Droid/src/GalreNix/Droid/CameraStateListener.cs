using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Hardware;
using Android.Net;
using System.Security.Cryptography.X509Certificates;
using aOut = System.Diagnostics.Debug;
using Android.Print;
using Android.Content.Res;
using Android.Webkit;
using GalreNix.Droid;

namespace GalreNix.Droid
{
    /// <summary>
    /// Receives Camera2 open results for CameraDroid. Every outcome clears OpeningCamera, which
    /// lets the camera switch again.
    /// </summary>
    public class CameraStateListener : Android.Hardware.Camera2.CameraDevice.StateCallback
    {
        public CameraDroid Camera;

        public override void OnOpened(Android.Hardware.Camera2.CameraDevice camera)
        {
            if (Camera == null)
            {
                return;
            }

            Camera.CameraDevice = camera;

            // When the camera is opened, start the preview.
            Camera.StartPreview();

            // Set Opening to false to let the camera switch again.
            Camera.OpeningCamera = false;
        }

        public override void OnDisconnected(Android.Hardware.Camera2.CameraDevice camera)
        {
            if (Camera == null)
            {
                return;
            }
         
            // When the camera is disconnected, close it.
            camera.Close();
            // Drop the reference once closed so nothing keeps using a device that is no longer
            // connected.
            Camera.CameraDevice = null;

            Camera.OpeningCamera = false;
        }

        public override void OnError(Android.Hardware.Camera2.CameraDevice camera, Android.Hardware.Camera2.CameraError error)
        {
            // Closed before the Camera check, so a failed device is released even when no
            // CameraDroid is attached.
            camera.Close();

            if (Camera == null)
            {
                return;
            }

            Camera.CameraDevice = null;

            // Set Opening to false to let the camera switch again.
            Camera.OpeningCamera = false;
        }
    }
}
