// Stand-in for the AndroidX bindings (Xamarin.AndroidX.AppCompat, Xamarin.AndroidX.Core) (no device).
using Android.Content;
using Android.Content.PM;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Android.App.Activity { }

    public sealed class AppCompatDelegate
    {
        AppCompatDelegate() { }

        public const int ModeNightNo = 1;

        public static int DefaultNightMode { get; set; } = -1;
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission) => context.CheckSelfPermission(permission);
    }
}

namespace AndroidX.Core.Graphics { internal static class Placeholder { } }
namespace AndroidX.Print { internal static class Placeholder { } }
