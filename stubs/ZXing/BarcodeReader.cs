// Stand-in for the BarcodeReader of ZXing.Net's Android build: ZXing's reader of an Android bitmap, over the served
// ZXing.Net, whose netstandard build reads no Android bitmap. RCode9XLib and Torvara.Constants, named by the app in
// using directives only, hold nothing it uses.
using Android.Graphics;

namespace ZXing
{
    public class BarcodeReader : BarcodeReader<Bitmap>
    {
        public BarcodeReader() : base(ToLuminanceSource) { }

        static LuminanceSource ToLuminanceSource(Bitmap bitmap)
        {
            int[] argb = new int[bitmap.Width * bitmap.Height];
            bitmap.GetPixels(argb, 0, bitmap.Width, 0, 0, bitmap.Width, bitmap.Height);
            byte[] bytes = new byte[argb.Length * 4];
            System.Buffer.BlockCopy(argb, 0, bytes, 0, bytes.Length);
            return new RGBLuminanceSource(bytes, bitmap.Width, bitmap.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
        }
    }
}

namespace RCode9XLib { internal static class Placeholder { } }
namespace Torvara.Constants { internal static class Placeholder { } }
