// Stand-in for Mono.Android's Android.Hardware, Android.Hardware.Camera2 and Android.Hardware.Camera2.Params
// (no device): the old camera API finds no camera. Camera2 has one back camera when $ANDROID_CAMERA_IMAGE names an image
// file (the launcher's --camera option): each still capture hands the image readers that it targets that file, read
// anew, as the camera's frame (JPEG or PNG bytes). Without the file the camera list is empty.
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using Android.Views;

namespace Android.Hardware
{
    public enum CameraFacing
    {
        Back = 0,
        Front = 1,
    }

    public sealed class Camera : Java.Lang.Object
    {
        Camera() { }

        public interface IShutterCallback : Runtime.IJavaObject { }

        public interface IPictureCallback : Runtime.IJavaObject
        {
            void OnPictureTaken(byte[] data, Camera camera);
        }

        public static Camera Open(int cameraId) =>
            throw new Java.Lang.RuntimeException("Fail to connect to camera service");

        public void Release() { }
        public void SetDisplayOrientation(int degrees) { }
        public void SetPreviewTexture(SurfaceTexture surfaceTexture) { }
        public void StartPreview() { }
        public void StopPreview() { }
        public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback postview, IPictureCallback jpeg) { }
    }
}

namespace Android.Hardware.Camera2
{
    public class CameraAccessException : Java.Lang.Exception
    {
        public CameraAccessException(string message) : base(message) { }
    }

    public enum CameraError
    {
        CameraInUse = 1,
        MaxCamerasInUse = 2,
        CameraDisabled = 3,
        CameraDevice = 4,
        CameraService = 5,
    }

    public enum CameraTemplate
    {
        Preview = 1,
        StillCapture = 2,
    }

    public enum LensFacing
    {
        Front = 0,
        Back = 1,
        External = 2,
    }

    public enum ControlAEMode { OnAutoFlash = 2 }

    public enum ControlAEPrecaptureTrigger { Start = 1 }

    public enum ControlAEState
    {
        Converged = 2,
        FlashRequired = 4,
        Precapture = 5,
    }

    public enum ControlAFMode { ContinuousPicture = 4 }

    public enum ControlAFState
    {
        FocusedLocked = 4,
        NotFocusedLocked = 5,
    }

    public class CameraManager : Java.Lang.Object
    {
        const string CAMERA_ID = "0";

        // The file of the camera's frames, or null when the device has no camera.
        internal static string ImageFile
        {
            get
            {
                string file = System.Environment.GetEnvironmentVariable("ANDROID_CAMERA_IMAGE");
                return !string.IsNullOrEmpty(file) && System.IO.File.Exists(file) ? file : null;
            }
        }

        public string[] GetCameraIdList() => ImageFile != null ? new[] { CAMERA_ID } : new string[0];

        public CameraCharacteristics GetCameraCharacteristics(string cameraId)
        {
            // Android throws IllegalArgumentException for an unknown id; this stub throws
            // CameraAccessException. A frame file that does not decode still gives a camera,
            // reported as 640 by 480.
            if (cameraId != CAMERA_ID || ImageFile == null)
                throw new CameraAccessException("no camera with id " + cameraId);
            Bitmap frame = Bitmap.Decode(System.IO.File.ReadAllBytes(ImageFile), 0, (int)new System.IO.FileInfo(ImageFile).Length);
            var size = new Util.Size(frame?.Width ?? 640, frame?.Height ?? 480);
            return new CameraCharacteristics(size);
        }

        public void OpenCamera(string cameraId, CameraDevice.StateCallback callback, Handler handler)
        {
            // No camera permission is checked here, unlike Android, which throws SecurityException
            // without it.
            if (cameraId != CAMERA_ID || ImageFile == null)
                throw new CameraAccessException("no camera with id " + cameraId);
            var device = new FileCameraDevice();
            device.OnHandler(handler, () => callback.OnOpened(device));
        }

        // Runs the callback on the handler's thread (the main thread for none), as the camera service does.
        internal static void OnHandler(Handler handler, Action action) => (handler ?? new Handler(Looper.MainLooper)).Post(action);
    }

    // The camera whose frames come from the image file.
    sealed class FileCameraDevice : CameraDevice
    {
        volatile bool closed;

        public override CaptureRequest.Builder CreateCaptureRequest(CameraTemplate templateType) => new CaptureRequest.Builder();

        public override void CreateCaptureSession(IList<Surface> outputs, CameraCaptureSession.StateCallback callback, Handler handler)
        {
            var session = new FileCaptureSession(this);
            OnHandler(handler, () => callback.OnConfigured(session));
        }

        // As on Android, no callback of the device or of its sessions comes once the device is closed.
        internal void OnHandler(Handler handler, Action action) => CameraManager.OnHandler(handler, () => { if (!closed) action(); });

        public override void Close() => closed = true;
    }

    sealed class FileCaptureSession : CameraCaptureSession
    {
        readonly FileCameraDevice device;
        bool closed;

        internal FileCaptureSession(FileCameraDevice device) { this.device = device; }

        public override int Capture(CaptureRequest request, CaptureCallback listener, Handler handler)
        {
            if (closed)
                throw new CameraAccessException("the session is closed");
            // Each targeted reader gets the frame synchronously on the caller's thread, before the
            // completion callback is posted, and the file is read once per reader.
            string file = CameraManager.ImageFile;
            foreach (Surface target in request.Targets)
                if (file != null && target.Reader != null)
                    target.Reader.Deliver(System.IO.File.ReadAllBytes(file));
            if (listener != null)
                device.OnHandler(handler, () => listener.OnCaptureCompleted(this, request, new TotalCaptureResult()));
            // Android returns a distinct sequence id for each capture; this stub always returns 0.
            return 0;
        }

        // The preview shows on the texture only: no frame reaches a reader, and no result is reported.
        public override int SetRepeatingRequest(CaptureRequest request, CaptureCallback listener, Handler handler) => 0;

        public override void StopRepeating() { }

        public override void Close() => closed = true;
    }

    public sealed class CameraCharacteristics : Java.Lang.Object
    {
        readonly Util.Size size;

        internal CameraCharacteristics(Util.Size size) { this.size = size; }

        public sealed class Key : Java.Lang.Object
        {
            internal Key(string name) { Name = name; }
            public string Name { get; }
        }

        public static Key LensFacing { get; } = new Key("android.lens.facing");
        public static Key ScalerStreamConfigurationMap { get; } = new Key("android.scaler.streamConfigurationMap");
        public static Key SensorOrientation { get; } = new Key("android.sensor.orientation");

        // A back camera whose sensor is turned as most phones' are, with the frame's size for every output.
        public Java.Lang.Object Get(Key key) =>
            key == LensFacing ? Java.Lang.Integer.ValueOf((int)Camera2.LensFacing.Back)
            : key == SensorOrientation ? Java.Lang.Integer.ValueOf(90)
            : key == ScalerStreamConfigurationMap ? new Params.StreamConfigurationMap(size)
            : (Java.Lang.Object)null;
    }

    public abstract class CameraDevice : Java.Lang.Object
    {
        public abstract class StateCallback : Java.Lang.Object
        {
            public abstract void OnOpened(CameraDevice camera);
            public abstract void OnDisconnected(CameraDevice camera);
            public abstract void OnError(CameraDevice camera, CameraError error);
        }

        public abstract CaptureRequest.Builder CreateCaptureRequest(CameraTemplate templateType);
        public abstract void CreateCaptureSession(IList<Surface> outputs, CameraCaptureSession.StateCallback callback, Handler handler);
        public abstract void Close();
    }

    public abstract class CameraCaptureSession : Java.Lang.Object
    {
        public abstract class StateCallback : Java.Lang.Object
        {
            public abstract void OnConfigured(CameraCaptureSession session);
            public abstract void OnConfigureFailed(CameraCaptureSession session);
        }

        public abstract class CaptureCallback : Java.Lang.Object
        {
            public virtual void OnCaptureCompleted(CameraCaptureSession session, CaptureRequest request, TotalCaptureResult result) { }
            public virtual void OnCaptureProgressed(CameraCaptureSession session, CaptureRequest request, CaptureResult partialResult) { }
        }

        public abstract int Capture(CaptureRequest request, CaptureCallback listener, Handler handler);
        public abstract int SetRepeatingRequest(CaptureRequest request, CaptureCallback listener, Handler handler);
        public abstract void StopRepeating();
        public abstract void Close();
    }

    public sealed class CaptureRequest : Java.Lang.Object
    {
        CaptureRequest() { }

        public sealed class Key : Java.Lang.Object
        {
            internal Key(string name) { Name = name; }
            public string Name { get; }
        }

        public static Key ControlAeMode { get; } = new Key("android.control.aeMode");
        public static Key ControlAePrecaptureTrigger { get; } = new Key("android.control.aePrecaptureTrigger");
        public static Key ControlAfMode { get; } = new Key("android.control.afMode");
        public static Key ControlAfTrigger { get; } = new Key("android.control.afTrigger");
        public static Key JpegOrientation { get; } = new Key("android.jpeg.orientation");

        internal List<Surface> Targets { get; } = new List<Surface>();

        public sealed class Builder : Java.Lang.Object
        {
            readonly List<Surface> targets = new List<Surface>();

            internal Builder() { }

            public void AddTarget(Surface outputTarget)
            {
                if (!targets.Contains(outputTarget))
                    targets.Add(outputTarget);
            }

            /// <summary>
            /// Every setting is dropped, so the autofocus, exposure and JPEG orientation values
            /// never change the delivered frame.
            /// </summary>
            public void Set(Key key, Java.Lang.Object value) { }

            public CaptureRequest Build()
            {
                var request = new CaptureRequest();
                request.Targets.AddRange(targets);
                return request;
            }
        }
    }

    public class CaptureResult : Java.Lang.Object
    {
        internal CaptureResult() { }

        public sealed class Key : Java.Lang.Object
        {
            internal Key(string name) { Name = name; }
            public string Name { get; }
        }

        public static Key ControlAeState { get; } = new Key("android.control.aeState");
        public static Key ControlAfState { get; } = new Key("android.control.afState");

        /// <summary>
        /// Every key gives null here, so the auto-exposure and autofocus states that Android
        /// reports are never available.
        /// </summary>
        public Java.Lang.Object Get(Key key) => null;
    }

    public sealed class TotalCaptureResult : CaptureResult
    {
        internal TotalCaptureResult() { }
    }
}

namespace Android.Hardware.Camera2.Params
{
    public sealed class StreamConfigurationMap : Java.Lang.Object
    {
        readonly Util.Size size;

        internal StreamConfigurationMap(Util.Size size) { this.size = size; }

        /// <summary>
        /// The format or class is ignored: every output offers only the frame's size.
        /// </summary>
        public Util.Size[] GetOutputSizes(int format) => new[] { size };

        public Util.Size[] GetOutputSizes(Java.Lang.Class klass) => new[] { size };
    }
}
