/*
 * Converts Android bitmaps to Base64 text and back. Encoding compresses the bitmap as PNG and
 * Base64-encodes the bytes. Decoding turns the text back into bytes, and BitmapFactory rebuilds
 * the bitmap asynchronously.
 */
using Android.Graphics;
using System;
using System.IO;
using System.Threading.Tasks;

using System.Linq;

namespace SignatureControl
{
    public class AndroidBase64Stringify
    {

        public AndroidBase64Stringify()
        {

        }

        public string Base64StringifyBitmap(Bitmap bmGiven)
        {
            string sReturn = "";

            // A null bitmap yields an empty string instead of throwing.
            if (bmGiven == null) return "";
            using (var stream = new MemoryStream())
            {
                // PNG is lossless, so the quality value has no effect.
                bmGiven.Compress(Bitmap.CompressFormat.Png, 100, stream);
                var bytes = stream.ToArray();
                sReturn = Convert.ToBase64String(bytes);
            }

            return sReturn;
        }

        public async Task<Android.Graphics.Bitmap> BitmapFromBase64Stringified(string sGiven)
        {
            Android.Graphics.Bitmap bitmap;

            // Throws FormatException when the text is not valid Base64.
            var imageAsBytes = Convert.FromBase64String(sGiven);

            bitmap = await Android.Graphics.BitmapFactory.DecodeByteArrayAsync(imageAsBytes, 0, imageAsBytes.Length);

            return bitmap;
        }
    }
}
