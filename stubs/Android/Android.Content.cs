// Stand-in for Mono.Android's Android.Content, Android.Content.PM and Android.Content.Res (no device):
// a context hands out the stand-in system services; the app's permissions count as granted.
using Android.Content.PM;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string CameraService = "camera";
        public const string InputMethodService = "input_method";
        public const string PrintService = "print";
        public const string WindowService = "window";

        public virtual Res.Resources Resources { get; } = new Res.Resources();

        // The stand-in device grants every permission the app asks for.
        public virtual Permission CheckSelfPermission(string permission) => Permission.Granted;

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case CameraService: return new Hardware.Camera2.CameraManager();
                case InputMethodService: return new Views.InputMethods.InputMethodManager();
                case PrintService: return new Print.PrintManager(this);
                case WindowService: return new Views.WindowManager();
                default: return null;
            }
        }
    }

    public class ContextWrapper : Context { }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }
}

namespace Android.Content.Res
{
    // The stand-in app has no packaged resources.
    public class Resources : Java.Lang.Object { }
}
