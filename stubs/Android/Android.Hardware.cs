// Stand-in for Mono.Android's Android.Hardware, Android.Hardware.Camera2 and Android.Hardware.Camera2.Params
// (no device): the stand-in device has no camera, so the camera list is empty and opening a camera fails.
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
        public string[] GetCameraIdList() => new string[0];

        public CameraCharacteristics GetCameraCharacteristics(string cameraId) =>
            throw new CameraAccessException("no camera with id " + cameraId);

        public void OpenCamera(string cameraId, CameraDevice.StateCallback callback, Handler handler) =>
            throw new CameraAccessException("no camera with id " + cameraId);
    }

    public sealed class CameraCharacteristics : Java.Lang.Object
    {
        CameraCharacteristics() { }

        public sealed class Key : Java.Lang.Object
        {
            internal Key(string name) { Name = name; }
            public string Name { get; }
        }

        public static Key LensFacing { get; } = new Key("android.lens.facing");
        public static Key ScalerStreamConfigurationMap { get; } = new Key("android.scaler.streamConfigurationMap");
        public static Key SensorOrientation { get; } = new Key("android.sensor.orientation");

        public Java.Lang.Object Get(Key key) => null;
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

        public sealed class Builder : Java.Lang.Object
        {
            Builder() { }

            public void AddTarget(Surface outputTarget) { }

            public void Set(Key key, Java.Lang.Object value) { }

            public CaptureRequest Build() => new CaptureRequest();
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

        public Java.Lang.Object Get(Key key) => null;
    }

    public sealed class TotalCaptureResult : CaptureResult
    {
        TotalCaptureResult() { }
    }
}

namespace Android.Hardware.Camera2.Params
{
    public sealed class StreamConfigurationMap : Java.Lang.Object
    {
        StreamConfigurationMap() { }

        public Util.Size[] GetOutputSizes(int format) => new Util.Size[0];

        public Util.Size[] GetOutputSizes(Java.Lang.Class klass) => new Util.Size[0];
    }
}
