/*
 * Camera picture callback that turns each captured frame into a bitmap and routes it into the
 * barcode pipeline. Unless an overlay is already placed, the first frame only builds a decoder
 * overlay image through BarcodeScanViewModel. Later frames go to a ZXingThread, which crops the
 * view model's shadow-box region and decodes it in the background. Results from that thread are
 * re-raised as this class's own events, so those handlers run on the decoder thread rather than on
 * the caller's. Failures while handling a frame are reported as text through OnErrorText instead
 * of being thrown.
 */
using Android.Graphics;
using System;
using Android.Content;
using Android.Hardware;

namespace GalreNix.Droid
{
    public class PhotoHandler : Java.Lang.Object, Android.Hardware.Camera.IPictureCallback
    {
        private Context _context;

        public static double RCODE_CAPTURE_WIDTH = 640;
        public static double RCODE_CAPTURE_HEIGHT = 480;

        private Bitmap m_CameraBitmap;
        private Bitmap m_OverlayBitmap;
        private Bitmap m_DecodedBitmap;
        private bool m_bOverlayPlaced;

        private BarcodeScanViewModel m_vmViewModel;
        /// <summary>
        /// Created once per handler and reused for every frame; its events are wired in the
        /// constructor.
        /// </summary>
        private ZXingThread m_tZXing;

        public event EventHandler<BarcodeZXingResult> OnBarcodeFound = null;
        public event EventHandler<Bitmap> OnBarcodeFoundBitmap = null;
        public event EventHandler<Bitmap> OnCreatedOverlayBitmap = null;
        public event EventHandler<string> OnErrorText = null;
        public event EventHandler<string> OnZXingText = null;

        public PhotoHandler(Context cont, bool bOverlayPlaced)
        {
            m_vmViewModel = new BarcodeScanViewModel();

            m_bOverlayPlaced = bOverlayPlaced;

            _context = cont;
            m_vmViewModel.OnWindowLoaded();
            m_tZXing = new ZXingThread();
            m_tZXing.OnZXingThreadText += M_tZXing_OnZXingThreadText;
            m_tZXing.OnThreadBarcodeFound += M_tZXing_OnThreadBarcodeFound;
        }

        private void M_tZXing_OnThreadBarcodeFound(object sender, BarcodeZXingResult e)
        {
            if (OnBarcodeFoundBitmap != null)
            {
                // This is the cropped, downscaled region the thread scanned, fetched only when
                // something listens for it.
                m_DecodedBitmap = m_tZXing.GetDecodedBitmap();
                OnBarcodeFoundBitmap(this, m_DecodedBitmap);
            }

            if (OnBarcodeFound != null)
            {
                OnBarcodeFound(this, e);
            }
        }

        private void M_tZXing_OnZXingThreadText(object sender, string e)
        {
            if (OnZXingText != null)
            {
                OnZXingText(this, e);   
            }
        }

        public bool IsDecoderRunning()
        {
            return m_tZXing.IsRunning;
        }

        public void OnPictureTaken(byte[] data, Android.Hardware.Camera camera)
        {
            try
            {
                m_CameraBitmap = BitmapFactory.DecodeByteArray(data, 0, data.Length);

                m_vmViewModel.InitializePreviewControl(m_CameraBitmap.Width + 100, m_CameraBitmap.Height);

                if (m_bOverlayPlaced == true)
                {
                    // Stop is reached only when the previous run produced a result. If a run is
                    // still busy without one, Start below returns without decoding this frame.
                    if (m_tZXing.GetThreadResult() != null)
                    {
                        m_tZXing.Stop();
                    }
                    m_tZXing.Start(m_CameraBitmap, m_vmViewModel.shadowBoxHorizontalPercent, m_vmViewModel.shadowBoxVerticalPercent);
                }
                else
                {
                    Bitmap oOverlayBitmap = m_vmViewModel.CreateDecoderOverlayImage(m_CameraBitmap);
                    if (oOverlayBitmap != null)
                    {
                        m_OverlayBitmap = oOverlayBitmap;
                        if (OnCreatedOverlayBitmap != null)
                        {
                            OnCreatedOverlayBitmap(this, m_OverlayBitmap);
                        }
                    }

                    // After the overlay frame, every later frame takes the decode branch above.
                    m_bOverlayPlaced = true;
                }

                if (OnErrorText != null)
                {
                    // Raised after every frame handled without an exception, carrying the view
                    // model's current error text.
                    OnErrorText(this, m_vmViewModel.GetErrorText());
                }
            }
            catch (Exception err)
            {
                if (OnErrorText != null)
                {
                    OnErrorText(this, err.Message);
                }
            }
        }
    }
}
