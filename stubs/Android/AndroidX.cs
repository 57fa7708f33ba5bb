// Stand-in for the AndroidX bindings (Xamarin.AndroidX.AppCompat, Xamarin.AndroidX.Core, Xamarin.AndroidX.Print) (no device).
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

namespace AndroidX.Print
{
    using Android.Graphics;
    using Android.OS;
    using Android.Print;

    // Prints a bitmap as a one-page photo through the system print spooler (Android.Print.PrintManager). The
    // stand-in has no PDF renderer, so the page is written to the spool file as the bitmap's PNG encoding.
    public sealed class PrintHelper : Java.Lang.Object
    {
        public const int ScaleModeFit = 1;

        readonly Context m_context;

        public PrintHelper(Context context) { m_context = context; }

        // SCALE_MODE_FILL (2) unless set.
        public int ScaleMode { get; set; } = 2;

        // Printing is part of Android since 4.4 (KitKat).
        public static bool SystemSupportsPrint() => true;

        public void PrintBitmap(string jobName, Bitmap bitmap)
        {
            if (bitmap == null)
                return;
            var printManager = (PrintManager)m_context.GetSystemService(Context.PrintService);
            // ScaleMode is never read here, so fit and fill print alike; AndroidX's PrintHelper
            // uses it to fit or fill the page with the bitmap.
            printManager.Print(jobName, new BitmapAdapter(jobName, bitmap), null);
        }

        sealed class BitmapAdapter : PrintDocumentAdapter
        {
            readonly string m_sJobName;
            readonly Bitmap m_bitmap;

            public BitmapAdapter(string sJobName, Bitmap bitmap)
            {
                m_sJobName = sJobName;
                m_bitmap = bitmap;
            }

            public override void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes,
                CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras)
            {
                var info = new PrintDocumentInfo.Builder(m_sJobName).SetContentType(PrintContentType.Photo).SetPageCount(1).Build();
                callback.OnLayoutFinished(info, newAttributes != oldAttributes);
            }

            public override void OnWrite(PageRange[] pages, ParcelFileDescriptor destination,
                CancellationSignal cancellationSignal, WriteResultCallback callback)
            {
                var page = new System.IO.MemoryStream();
                m_bitmap.Compress(Bitmap.CompressFormat.Png, 100, page);
                using (var output = new Java.IO.FileOutputStream(destination.FileDescriptor))
                    output.Write(page.ToArray(), 0, (int)page.Length);
                callback.OnWriteFinished(new[] { PageRange.AllPages });
            }
        }
    }
}
