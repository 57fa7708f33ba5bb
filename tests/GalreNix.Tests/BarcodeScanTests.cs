using System;
using System.IO;
using System.Threading;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// The barcode pipeline as the Android head joins it: BarcodeScanView's renderer opens the
    /// camera (the stand-in's frames are an image file), each still capture goes through the image
    /// listener and ZXingThread to the decoder, and the result reaches the page, which hands it on.
    /// </summary>
    public class BarcodeScanTests
    {
        // An image file of the code as ZXing draws it.
        internal static string ImageOf(string sText, ZXing.BarcodeFormat format)
        {
            var writer = new ZXing.BarcodeWriterPixelData { Format = format, Options = new ZXing.Common.EncodingOptions { Width = 1600, Height = 800, Margin = 200 } };
            ZXing.Rendering.PixelData data = writer.Write(sText);
            int[] argb = new int[data.Width * data.Height];
            Buffer.BlockCopy(data.Pixels, 0, argb, 0, data.Pixels.Length);
            return SavePng(Android.Graphics.Bitmap.CreateBitmap(argb, data.Width, data.Height, Android.Graphics.Bitmap.Config.Argb8888));
        }

        // A white frame, without a barcode.
        internal static string BlankImage() =>
            SavePng(Android.Graphics.Bitmap.CreateBitmap(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Repeat(unchecked((int)0xffffffff), 400 * 200)), 400, 200, Android.Graphics.Bitmap.Config.Argb8888));

        static string SavePng(Android.Graphics.Bitmap bitmap)
        {
            string sFile = Path.Combine(AndroidDevice.FilesFolder, Guid.NewGuid().ToString("N") + ".png");
            using (var stream = File.Create(sFile))
                bitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, stream);
            return sFile;
        }

        [Fact]
        public void BarcodeInTheCamerasFrameReachesThePageAndAFrameWithoutOneGivesNothing()
        {
            Assert.NotNull(AndroidDevice.FilesFolder);
            string sCamera = Path.Combine(AndroidDevice.FilesFolder, "camera.png");
            File.Copy(BlankImage(), sCamera, true);
            System.Environment.SetEnvironmentVariable("ANDROID_CAMERA_IMAGE", sCamera);

            var results = new System.Collections.Concurrent.BlockingCollection<NavigationMessage>();
            var main = new Handler(Looper.MainLooper);
            BarcodeScanView page = null;
            main.Post(() =>
            {
                BarcodeScanView.mg_btInventoryTypeScan = BarcodeScanView.BarcodeScanType.BARCODE_SCAN_TYPE_NONE;
                page = new BarcodeScanView(4);
                MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.OrderGuideScannerDataAvailable.ToString(), m => results.Add(m));
                IVisualElementRenderer renderer = Platform.CreateRendererWithContext(page, new Android.App.Activity());
                renderer.View.Layout(0, 0, 1080, 1920);
            });
            try
            {
                // A frame with no barcode: the scanner keeps taking pictures and reports nothing.
                Assert.False(results.TryTake(out _, TimeSpan.FromSeconds(3)));

                File.Copy(ImageOf("4006381333931", ZXing.BarcodeFormat.EAN_13), sCamera, true);
                Assert.True(results.TryTake(out NavigationMessage found, TimeSpan.FromSeconds(20)), "no barcode was reported");
                var result = (BarcodeZXingResult)found.ParameterMessage;
                Assert.Equal(0, found.Parameter);
                Assert.Equal(("4006381333931", "EAN_13"), (result.BarcodeResultText, result.BarcodeResultType));
            }
            finally
            {
                MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.OrderGuideScannerDataAvailable.ToString());
                System.Environment.SetEnvironmentVariable("ANDROID_CAMERA_IMAGE", null);
            }
        }

        [Fact]
        public void ScannerClosedRightAfterACaptureHearsNothingMoreFromTheCamera()
        {
            string sCamera = Path.Combine(AndroidDevice.FilesFolder, "camera.png");
            File.Copy(BlankImage(), sCamera, true);
            System.Environment.SetEnvironmentVariable("ANDROID_CAMERA_IMAGE", sCamera);
            // The main thread's loop writes what an action on it throws to stderr.
            TextWriter stderr = Console.Error;
            var errors = new StringWriter();
            Console.SetError(errors);
            try
            {
                var main = new Handler(Looper.MainLooper);
                main.Post(() => Platform.CreateRendererWithContext(new BarcodeScanView(4), new Android.App.Activity()).View.Layout(0, 0, 1080, 1920));
                Thread.Sleep(2000);
                // The main thread is held while the scanner's timer asks for its next picture; the
                // app's closing, queued behind that, closes the camera right after the capture.
                var held = new ManualResetEventSlim();
                main.Post(held.Wait);
                Thread.Sleep(1000);
                main.Post(() => MessagingCenter.Send(new NavigationMessage(), NavigationMessage.eNavigationMessage.ClosingApplication.ToString()));
                held.Set();
                var done = new ManualResetEventSlim();
                main.Post(() => main.Post(done.Set)); // after what the actions before it have queued
                Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
                Assert.DoesNotContain("Unhandled exception on the main thread", errors.ToString());
            }
            finally
            {
                Console.SetError(stderr);
                System.Environment.SetEnvironmentVariable("ANDROID_CAMERA_IMAGE", null);
            }
        }
    }
}
