/*
 * Drives a SignaturePadView through its Android renderer with touch events, saves it, and decodes
 * the saved PNG to check pixels on and off the stroke, then checks again after Clear.
 */
using System;
using System.Linq;
using Android.Graphics;
using Android.Views;
using SignatureControl;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// The signature pad: strokes drawn on the pad that SignaturePadRenderer makes for a
    /// SignaturePadView become the PNG that Save hands back.
    /// </summary>
    public class SignaturePadTests
    {
        /// <summary>
        /// Reads one ARGB pixel at (x, y) by copying a 1 by 1 region into a single-element array.
        /// </summary>
        static int Pixel(Bitmap bitmap, int x, int y)
        {
            int[] pixel = new int[1];
            bitmap.GetPixels(pixel, 0, 1, x, y, 1, 1);
            return pixel[0];
        }

        [Fact]
        public void StrokesDrawnOnThePadAreSavedAsAPngOfTheStrokes()
        {
            Assert.NotNull(AndroidDevice.FilesFolder);
            var view = new SignaturePadView { StrokeWidth = 4, BackgroundColor = Xamarin.Forms.Color.White };
            IVisualElementRenderer renderer = Platform.CreateRendererWithContext(view, new Android.App.Activity());
            Assert.IsType<SignaturePadRenderer>(renderer);
            // Gives the renderer's view a 300 by 100 size so the strokes land on a surface that
            // can be drawn.
            renderer.View.Layout(0, 0, 300, 100);

            // The stroke runs right from (10,20) to (60,20) and then down to (60,50); at width 4,
            // (35,20) and (60,40) lie on it and (35,40) lies on neither segment.
            renderer.View.DispatchTouchEvent(new MotionEvent(MotionEventActions.Down, 10, 20));
            renderer.View.DispatchTouchEvent(new MotionEvent(MotionEventActions.Move, 60, 20));
            renderer.View.DispatchTouchEvent(new MotionEvent(MotionEventActions.Up, 60, 50));
            view.Save();

            // The property read here holds the PNG itself, as its first four bytes, the PNG
            // signature, must show.
            byte[] png = Convert.FromBase64String(view.SignatureGIFBase64);
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4).ToArray());
            Bitmap saved = BitmapFactory.DecodeByteArray(png, 0, png.Length);
            Assert.Equal(Color.Black.ToArgb(), Pixel(saved, 35, 20));
            Assert.Equal(Color.Black.ToArgb(), Pixel(saved, 60, 40));
            Assert.Equal(Color.White.ToArgb(), Pixel(saved, 35, 40));

            // After Clear, the pixel (35,20) that was black must come back white.
            view.Clear();
            view.Save();
            png = Convert.FromBase64String(view.SignatureGIFBase64);
            Assert.Equal(Color.White.ToArgb(), Pixel(BitmapFactory.DecodeByteArray(png, 0, png.Length), 35, 20));
        }
    }
}
