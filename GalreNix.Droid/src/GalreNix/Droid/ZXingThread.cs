/*
 * Runs one barcode decode at a time on a background thread, over a centered region of a captured
 * bitmap. Start records the bitmap and the region percentages and launches WorkerThread, which
 * crops and downscales the region, decodes it with ZXing and raises the events from that
 * background thread. A ManualResetEvent serves as the stop signal and is polled between steps;
 * Stop sets it and joins the thread. IsRunning reports whether the thread is alive and, once it
 * has ended, releases the thread and the event.
 */
using Android.Graphics;
using GalreNix.Droid;
using System;
using System.Linq;
using System.Threading;

namespace GalreNix.Droid
{
    public class ZXingThread
    {
        private ManualResetEvent stopEvent;
        private Thread thread;
        private string m_sThreadName;
        private ZXing.Result _result;
        private Bitmap m_capturedImage;
        private Bitmap m_DecodedBitmap;
        private double shadowBoxHorizontalPercent;
        private double shadowBoxVerticalPercent;

        public event EventHandler<string> OnZXingThreadText = null;
        public event EventHandler<BarcodeZXingResult> OnThreadBarcodeFound = null;

        object sync = new object();

        public ZXingThread()
        {
            m_sThreadName = "ZXingThread";
            m_DecodedBitmap = null;
        }

        /// <summary>
        /// Clears the last result and decoded bitmap, so GetThreadResult reports nothing until the
        /// next run.
        /// </summary>
        public void ReEncode()
        {
            _result = null;
            m_DecodedBitmap = null;
        }

        public void Start(Bitmap capturedImage, double dbHorizontalPercent, double dbVerticalPercent)
        {
            // While a run is active, Start does nothing and the new bitmap is dropped.
            if (!IsRunning)
            {
                stopEvent = new ManualResetEvent(false);

                m_capturedImage = capturedImage;
                shadowBoxHorizontalPercent = dbHorizontalPercent;
                shadowBoxVerticalPercent = dbVerticalPercent;

                m_DecodedBitmap = null;
                _result = null;

                lock (sync)
                {
                    thread = new Thread(WorkerThread);
                    thread.Name = m_sThreadName;
                    thread.Start();
                }
            }
        }

        /// <summary>
        /// Join(0) returns at once and is true only if the thread has ended. In that case Free
        /// clears the thread and closes the stop event, so reading this property has side effects.
        /// </summary>
        public bool IsRunning
        {
            get
            {
                if (thread != null)
                {
                    if (!thread.Join(0))
                    {
                        return true;
                    }

                    Free();
                }

                return false;
            }
        }

        /// <summary>
        /// Only sets the event; the worker sees it at its next poll, so a step already in progress,
        /// such as a decode, still runs to its end.
        /// </summary>
        public void SignalToStop()
        {
            if (thread != null)
            {
                stopEvent.Set();
            }
        }

        /// <summary>
        /// Signals the run to stop and waits for it (.NET threads cannot be aborted).
        /// </summary>
        public void Stop()
        {
            if (IsRunning)
            {
                SignalToStop();
                WaitForStop();
            }
        }

        public void WaitForStop()
        {
            if (thread != null)
            {
                // Blocks until the worker returns, then releases it.
                thread.Join();
                Free();
            }
        }

        private void Free()
        {
            thread = null;
            stopEvent.Close();
            stopEvent = null;
        }

        private ZXing.Result ScanBitmap(Bitmap writeableBmp)
        {
            // AutoRotate and TryHarder trade speed for finding codes in rotated or harder images;
            // Decode returns null when nothing is found.
            ZXing.BarcodeReader reader = new ZXing.BarcodeReader()
            {
                AutoRotate = true,
                Options =
                {
                    TryHarder = true
                }
            };

            ZXing.Result result = reader.Decode(writeableBmp);
            return result;
        }

        public ZXing.Result GetThreadResult()
        {
            return _result;
        }

        public Bitmap GetCapturedImage()
        {
            return m_capturedImage;
        }

        public Bitmap CreateResizedImage(Bitmap source, int left, int top, int width, int height, int margin)
        {
            // The margin shrinks the box on every side: left 160, top 144, 320 by 192 with margin
            // 1 gives a 318 by 190 crop starting at 161, 145.
            Rect cropRect = new Rect(left + margin, top + margin, left + width - margin, top + height - margin);
            Bitmap needResize = Bitmap.CreateBitmap(source, cropRect.Left, cropRect.Top, cropRect.Width(), cropRect.Height());

            // Uses stopEvent, so this must run while a run is started; a stop seen after cropping
            // returns null, which the worker treats as having no image.
            if (stopEvent.WaitOne(0, false))
            {
                return null;
            }

            // Scaled to a third by integer division, so 318 by 190 becomes 106 by 63.
            Bitmap result = Bitmap.CreateScaledBitmap(needResize, cropRect.Width() / 3, cropRect.Height() / 3, false);
            return result;
        }

        public Bitmap GetDecodedBitmap()
        {
            return m_DecodedBitmap;
        }

        private void WorkerThread()
        {
            if (stopEvent.WaitOne(0, false))
                return;

            // Example: a 640 by 480 capture with 0.5 and 0.4 gives a 320 by 192 box at left 320 -
            // 160 = 160 and top 240 - 96 = 144, centered in the frame.
            int inShadowwidth = (int)(m_capturedImage.Width * shadowBoxHorizontalPercent);
            int inShadowheight = (int)(m_capturedImage.Height * shadowBoxVerticalPercent);

            int left = m_capturedImage.Width / 2 - inShadowwidth / 2;
            int top = m_capturedImage.Height / 2 - inShadowheight / 2;

            m_DecodedBitmap = CreateResizedImage(m_capturedImage, left, top, inShadowwidth, inShadowheight, 1);

            if (stopEvent.WaitOne(0, false))
                return;

            if (m_DecodedBitmap != null)
            {
                // _result stays null when the crop returned null or nothing was decoded.
                _result = ScanBitmap(m_DecodedBitmap);
            }

            if (stopEvent.WaitOne(0, false))
                return;

            if (_result != null)
            {
                if (stopEvent.WaitOne(0, false))
                    return;

                // Handlers run on this worker thread, text first and then the structured result,
                // with a stop check between them.
                if (OnZXingThreadText != null)
                {
                    OnZXingThreadText(this, _result.Text);
                }

                if (stopEvent.WaitOne(0, false))
                    return;

                if (OnThreadBarcodeFound != null)
                {
                    BarcodeZXingResult bcr = new BarcodeZXingResult();
                    bcr.BarcodeResultText = _result.Text;
                    // The format is passed on as the name of its enum value.
                    bcr.BarcodeResultType = _result.BarcodeFormat.ToString();

                    OnThreadBarcodeFound(this, bcr);
                }
            }
        }
    }
}
