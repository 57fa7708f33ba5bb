using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Hardware;
using Android.Net;
using System.Security.Cryptography.X509Certificates;
using aOut = System.Diagnostics.Debug;
using Android.Print;
using Android.Content.Res;
using Android.Webkit;
using Android.Media;
using Android.Graphics;
using Java.Nio;
using Xamarin.Essentials;
using Java.Lang;

namespace GalreNix.Droid
{
    /// <summary>
    /// Until an overlay bitmap is produced, each frame is spent building the overlay. After that,
    /// each frame is decoded on ZXingThread.
    /// </summary>
    public class ImageAvailableListener : Java.Lang.Object, ImageReader.IOnImageAvailableListener
    {
        private Android.Content.Context                         _context;
        private bool                                            m_bOverlayPlaced;
        private BarcodeScanViewModel                            m_vmViewModel;
        private Bitmap                                          m_OverlayBitmap;
        private ZXingThread                                     m_tZXing;
        private double                                          shadowBoxHorizontalPercent;
        private double                                          shadowBoxVerticalPercent;
        private int                                             _openCameraWidth;
        private int                                             _openCameraHeight;
        private double                                          OVERLAY_X_PERCENT;
        private double                                          OVERLAY_Y_PERCENT;
        private Bitmap                                          m_DecodedBitmap;

        /// <summary>
        /// Barcode found event with the barcode result.
        /// </summary>
        public event EventHandler<BarcodeZXingResult>           OnBarcodeFound;
        /// <summary>
        /// Barcode found event with the barcode bitmap from the preview image.
        /// </summary>
        public event EventHandler<Bitmap>                          OnBarcodeFoundBitmap;
        /// <summary>
        /// The event raised when an overlay bitmap is build and ready.
        /// </summary>
        public event EventHandler<Bitmap>                          OnCreatedOverlayBitmap;
        public event EventHandler<string>                          OnErrorText;
        public event EventHandler<string>                          OnZXingText;


        public ImageAvailableListener()
        {

        }
        /// <summary>
        /// Image callback that decodes a barcode from the latest image, or builds the overlay image
        /// when it has not been placed yet.
        /// </summary>
        /// <param name="reader"></param>
        public void OnImageAvailable(ImageReader reader)
        {
            // Starts as null so the finally block only closes an image that was actually acquired.
            Android.Media.Image m_mImage = null;

            try
            {
                // Drops older queued images and can return null when nothing new is queued. Any
                // resulting exception ends this call in the catch below.
                m_mImage = reader.AcquireLatestImage();

                if (m_bOverlayPlaced)
                {
                    // Only plane 0 is copied and BitmapFactory decodes it as a compressed image.
                    // This relies on the reader delivering an encoded format such as JPEG;
                    // otherwise the bitmap is null.
                    ByteBuffer m_bsPlanes = m_mImage.GetPlanes()[0].Buffer;
                    // Remaining is the count from the buffer position to its limit, so the whole
                    // plane is copied in one Get.
                    byte[] m_yByteBuffer = new byte[m_bsPlanes.Remaining()];
                    m_bsPlanes.Get(m_yByteBuffer);
                    Bitmap m_bmBitmap = BitmapFactory.DecodeByteArray(m_yByteBuffer, 0, m_yByteBuffer.Length, null);

                    m_vmViewModel.InitializePreviewControl(m_mImage.Width + 100, m_mImage.Height);

                    if (m_tZXing.GetThreadResult() != null)
                    {
                        m_tZXing.Stop();
                    }
                    m_tZXing.Start(m_bmBitmap, shadowBoxHorizontalPercent, shadowBoxVerticalPercent);

                }
                else
                {
                    // Retried on every frame until the view model returns a bitmap. Those frames
                    // are closed without decoding.
                    Bitmap m_obOverlayBitmap = m_vmViewModel.CreateDecoderOverlayImage();
                    if (m_obOverlayBitmap != null)
                    {
                        m_OverlayBitmap = m_obOverlayBitmap;
                        if(OnCreatedOverlayBitmap != null )
                        {
                            OnCreatedOverlayBitmap(this, m_OverlayBitmap);
                        }
                        // Set only after listeners have the overlay, so decoding begins with the
                        // next frame.
                        m_bOverlayPlaced = true;
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any failure discards this frame silently. The finally block still closes the
                // image.
                return;
            }
            finally
            {
                // Close limits the number of Images in use.
                if (m_mImage != null)
                {
                    // The reader holds a fixed number of images. An unclosed one counts against
                    // that limit, and once the limit is reached further acquires fail.
                    m_mImage.Close();
                }
            }
        }
        /// <summary>
        /// Window initialize for view model object.
        /// </summary>
        /// <param name="cont"></param>
        /// <param name="bOverlayPlaced"></param>
        /// <param name="openCamWidth"></param>
        /// <param name="openCamHeight"></param>
        public void InitializePreviewControl(Android.Content.Context cont, bool bOverlayPlaced, int openCamWidth, int openCamHeight)
        {
            // Only the first call creates the view model and decoder thread and takes
            // bOverlayPlaced and the context. Later calls only update the camera dimensions.
            if(m_vmViewModel == null)
            {
                m_vmViewModel = new BarcodeScanViewModel();
                m_bOverlayPlaced = bOverlayPlaced;
                _openCameraWidth = openCamWidth;
                _openCameraHeight = openCamHeight;
                m_vmViewModel.SetOpenCameraDims(_openCameraWidth, _openCameraHeight);

                OVERLAY_X_PERCENT = 80;
                OVERLAY_Y_PERCENT = 80;

                // 80 / 100 gives 0.8. The fractions are handed to the decoder with every frame.
                shadowBoxHorizontalPercent = OVERLAY_X_PERCENT / 100;
                shadowBoxVerticalPercent = OVERLAY_Y_PERCENT / 100;

                _context = cont;

                m_vmViewModel.OnWindowLoaded();

                m_tZXing = new ZXingThread();
                m_tZXing.OnZXingThreadText += M_tZXing_OnZXingThreadText;
                // Attached once under the null check, so repeated initialization never adds
                // duplicate handlers.
                m_tZXing.OnThreadBarcodeFound += M_tZXing_OnThreadBarcodeFound;

            }
            _openCameraWidth = openCamWidth;
            _openCameraHeight = openCamHeight;
            if (m_vmViewModel != null)
            {
                m_vmViewModel.SetOpenCameraDims(_openCameraWidth, _openCameraHeight);
            }
        }

        private void M_tZXing_OnThreadBarcodeFound(object sender, BarcodeZXingResult e)
        {
            if(OnBarcodeFoundBitmap != null )
            {
                // The bitmap event is raised before the result event, so a result listener can
                // already hold the decoded bitmap.
                m_DecodedBitmap = m_tZXing.GetDecodedBitmap();
                OnBarcodeFoundBitmap(this, m_DecodedBitmap);
            }
            if(OnBarcodeFound != null )
            {
                OnBarcodeFound(this, e);
            }
        }

        private void M_tZXing_OnZXingThreadText(object sender, string e)
        {
            if(OnZXingText != null )
            {
                OnZXingText(this, e);
            }
        }
        /// <summary>
        /// This function determines if the barcode decoder is actively decoding the current image.
        /// </summary>
        /// <returns></returns>
        public bool IsDecoderRunning()
        {
            // Requires InitializePreviewControl to have run first; before that m_tZXing is null.
            return  m_tZXing.IsRunning;
        }
    }
}
