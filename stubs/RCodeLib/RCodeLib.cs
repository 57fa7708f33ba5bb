// Stand-in for the barcode decoder RCodeLib: a reader that finds a barcode (1D or 2D) in an Android bitmap, decoded by
// ZXing.Net. RCode9XLib and Torvara.Constants, named by the app in using directives only, hold nothing it uses.
using Android.Graphics;

namespace RCodeLib
{
    public sealed class DecodingOptions
    {
        public bool TryHarder { get; set; }
    }

    /// <summary>A barcode read: its text and its format.</summary>
    public sealed class RCodeReturnResult
    {
        internal RCodeReturnResult(string text, ZXing.BarcodeFormat format)
        {
            Text = text;
            BarcodeFormat = format;
        }

        public string Text { get; }
        public ZXing.BarcodeFormat BarcodeFormat { get; }
    }

    public sealed class BarcodeReader
    {
        public bool AutoRotate { get; set; }
        public DecodingOptions Options { get; } = new DecodingOptions();

        /// <summary>The barcode in the bitmap, or null when it holds none.</summary>
        public RCodeReturnResult Decode(Bitmap bitmap)
        {
            int[] argb = new int[bitmap.Width * bitmap.Height];
            bitmap.GetPixels(argb, 0, bitmap.Width, 0, 0, bitmap.Width, bitmap.Height);
            byte[] bytes = new byte[argb.Length * 4];
            System.Buffer.BlockCopy(argb, 0, bytes, 0, bytes.Length);
            var reader = new ZXing.BarcodeReaderGeneric { AutoRotate = AutoRotate };
            reader.Options.TryHarder = Options.TryHarder;
            ZXing.Result result = reader.Decode(new ZXing.RGBLuminanceSource(bytes, bitmap.Width, bitmap.Height, ZXing.RGBLuminanceSource.BitmapFormat.BGRA32));
            return result == null ? null : new RCodeReturnResult(result.Text, result.BarcodeFormat);
        }
    }
}

namespace RCode9XLib { internal static class Placeholder { } }
namespace Torvara.Constants { internal static class Placeholder { } }
