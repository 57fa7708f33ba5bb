// Stand-in for Mono.Android's Android.Content, Android.Content.PM and Android.Content.Res (no device):
// a context hands out the stand-in system services; the app's permissions count as granted; the resources are the
// app's own, as aapt numbered them (its Resource class) and its build packed them.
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
    public class Resources : Java.Lang.Object
    {
        // The app's resource table: the ids that aapt gave its resources, as its Resource class (Resource.Id,
        // Resource.Layout, Resource.Drawable, Resource.Raw) holds them. The entry name of an id, or null.
        internal static string GetResourceEntryName(string type, int id)
        {
            foreach (var field in ResourceFields(type))
                if (field.IsLiteral && field.FieldType == typeof(int) && (int)field.GetRawConstantValue() == id)
                    return field.Name;
            return null;
        }

        // The id of a name, or 0.
        internal static int GetIdentifier(string name, string type)
        {
            foreach (var field in ResourceFields(type))
                if (field.IsLiteral && field.FieldType == typeof(int) && field.Name == name)
                    return (int)field.GetRawConstantValue();
            return 0;
        }

        // The source of a layout, as the app's build packs it (an embedded resource "layout.NAME").
        internal static System.IO.Stream OpenLayout(string name) => OpenPacked("layout." + name);

        // The bytes of a raw resource (Resources/raw/NAME.EXT), as the app's build packs it (an embedded resource "raw.NAME").
        public virtual System.IO.Stream OpenRawResource(int id)
        {
            string name = GetResourceEntryName("Raw", id);
            return (name == null ? null : OpenPacked("raw." + name))
                ?? throw new Java.Lang.RuntimeException("Resource ID #0x" + id.ToString("x") + " is not a raw resource of this app");
        }

        static System.IO.Stream OpenPacked(string logicalName)
        {
            foreach (var assembly in System.AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic)
                    continue;
                var stream = assembly.GetManifestResourceStream(logicalName);
                if (stream != null)
                    return stream;
            }
            return null;
        }

        static System.Collections.Generic.IEnumerable<System.Reflection.FieldInfo> ResourceFields(string type)
        {
            foreach (var assembly in System.AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic || assembly == typeof(Resources).Assembly)
                    continue;
                System.Type[] types;
                try { types = assembly.GetTypes(); }
                catch (System.Reflection.ReflectionTypeLoadException e) { types = System.Array.FindAll(e.Types, t => t != null); }
                foreach (var t in types)
                    if (t.Name == type && t.DeclaringType != null && t.DeclaringType.Name == "Resource")
                        foreach (var field in t.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                            yield return field;
            }
        }
    }
}
