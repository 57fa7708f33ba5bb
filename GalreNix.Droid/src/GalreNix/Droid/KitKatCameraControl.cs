/*
 * Runs the legacy Android.Hardware.Camera API for the barcode scan screen. SetupUserInterface
 * inflates the scanfragment layout, wires its controls and creates the 300 ms decode timer, so it
 * must run before any surface-texture callback. When the texture becomes available the camera
 * opens and PrepareAndStartCamera starts a loop: take a picture, hand it to PhotoHandler, then
 * re-arm the timer while _cameraActive stays true. Results from PhotoHandler are marshalled to the
 * UI thread and forwarded to the BarcodeScanView page through BarCodeFound. _imageDecoded
 * suppresses repeated results for a short window.
 */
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
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Essentials;
using Android.Graphics;
using Android.Media;
using Button = Android.Widget.Button;
using CheckBox = Android.Widget.CheckBox;
using View = Android.Views.View;

namespace GalreNix.Droid
{
    public class KitKatCameraControl
    {
        private Context thisContext;
        private BarcodeScanViewRenderer thisView;
        private Page thisPage;
        private RouteModel m_rmData;
        private Android.Hardware.Camera camera;
        private Button PageTitleButton;
        private TextView PageTitleLabel;
        private TextView TextSpoken;
        private TextView Error;
        private TextView ScanResult;
        private ImageView CaptureImage;
        private Button switchCameraButton;
        private CheckBox ContinueousCheckBox;
        private View view;
        private PhotoHandler ph;
        private Activity activity;                                  // Activity to get windows service in order to rotate the view.
        /// <summary>
        /// The facing value is cast and used as the camera id in Camera.Open, so Back opens id 0
        /// and Front opens id 1.
        /// </summary>
        private CameraFacing cameraType;

        /// <summary>
        /// Gates the capture loop: PhotoHandlerTakePicture only shoots, and decodeTimerCallback
        /// only re-arms the timer, while this is true. RestartCamera sets it; closing,
        /// disappearing, no-more-items and a non-continuous result clear it.
        /// </summary>
        private bool _cameraActive;
        /// <summary>
        /// Read only when the PhotoHandler is first created.
        /// </summary>
        private bool _overlayPlaced;
        /// <summary>
        /// While true, new barcode results and bitmaps are ignored; decodeTimerCallback clears it
        /// after a few ticks.
        /// </summary>
        private bool _imageDecoded;
        private int _imageDecodedCounter;

        private TextureView VideoCapture;
        private SurfaceTexture surfaceTexture;

        private Bitmap m_CameraDecodedBitmap;
        private Bitmap m_OverlayBitmap;

        private aDispatcherSingleCallbackTimer m_decodeTimer;

        private string m_sTextScanResult;
        private string m_sErrorText;
        private string m_sExceptionText;

        private BarcodeZXingResult m_bccResult;
        /// <summary>
        /// Limits RESET_BARCODE_SCANNER messages for null results to one until a real result
        /// arrives.
        /// </summary>
        private bool m_bResetScanner;
        private bool m_bContinuous;

        private static readonly string TAG = "KitKatCameraControl";

        public event System.EventHandler<int> BarcodePlaySound;

        public KitKatCameraControl(Context context, BarcodeScanViewRenderer view, Page page, RouteModel rmData)
        {
            m_rmData = rmData;
            thisContext = context;
            thisView = view;
            thisPage = page;
            _cameraActive = false;
            _overlayPlaced = false;
            _imageDecoded = false;
            _imageDecodedCounter = 0;
            m_sTextScanResult = "";
            m_sErrorText = "";
            m_sExceptionText = "";
            m_bccResult = null;
            m_CameraDecodedBitmap = null;
            m_OverlayBitmap = null;
        }

        /// <summary>
        /// Connect the camera control events to the view defined by the layout XML file <code> scanfragment </code>.
        /// </summary>
        public View SetupUserInterface()
        {
            activity = thisContext as Activity;
            view = activity.LayoutInflater.Inflate(Resource.Layout.scanfragment, thisView, false);
            // m_sCameraListingSelected must not be null. "0" selects the front camera; "1" or any
            // other value selects the back camera.
            if (m_rmData.m_sCameraListingSelected.Equals("0"))
            {
                cameraType = CameraFacing.Front;
            }
            else if (m_rmData.m_sCameraListingSelected.Equals("1"))
            {
                cameraType = CameraFacing.Back;
            }
            else
            {
                cameraType = CameraFacing.Back;
            }

            VideoCapture = (TextureView)view.FindViewById(Resource.Id.VideoCapture);

            // The renderer must implement ISurfaceTextureListener, otherwise this cast throws
            // InvalidCastException.
            VideoCapture.SurfaceTextureListener = (TextureView.ISurfaceTextureListener)thisView;
            PageTitleButton = view.FindViewById<Button>(Resource.Id.PageTitleButton);
            PageTitleButton.Click += new EventHandler(PageTitleButton_Click);
            PageTitleLabel = view.FindViewById<TextView>(Resource.Id.PageTitleLabel);
            PageTitleLabel.Clickable = true;
            PageTitleLabel.Click += new EventHandler(PageTitleLabel_Click);
            CaptureImage = view.FindViewById<ImageView>(Resource.Id.CaptureImage);

            TextSpoken = view.FindViewById<TextView>(Resource.Id.TextSpoken);
            Error = view.FindViewById<TextView>(Resource.Id.Error);
            ScanResult = view.FindViewById<TextView>(Resource.Id.ScanResult);

            ContinueousCheckBox = view.FindViewById<CheckBox>(Resource.Id.ContinuousCheckBox);
            ContinueousCheckBox.Click += new EventHandler(ContinueousCheckBox_Click);

            switchCameraButton = view.FindViewById<Button>(Resource.Id.cameraSwitch);
            switchCameraButton.Click += SwitchCameraButtonTapped;

            // The continuous-scan checkbox is shown only when the page is in the
            // eRequestAdditionalScans mode.
            if (BarcodeScanView.mg_btInventoryTypeScan != BarcodeScanView.BarcodeScanType.eRequestAdditionalScans)
            {
                ContinueousCheckBox.Visibility = ViewStates.Gone;
            }

            SubscribeMessages();

            m_CameraDecodedBitmap = null;
            m_OverlayBitmap = null;
            m_sTextScanResult = "";
            m_sErrorText = "";
            m_sExceptionText = "";
            m_bccResult = null;
            _cameraActive = false;
            _overlayPlaced = false;
            _imageDecoded = false;
            _imageDecodedCounter = 0;
            // The timer is single-shot: decodeTimerCallback runs once, 300 ms after Start or
            // RefireCircuit. Because it is created here, PrepareAndStartCamera must not run before
            // this method.
            m_decodeTimer = new aDispatcherSingleCallbackTimer(decodeTimerCallback, 300);

            SubscribeMessages();

            // A back-navigation message releases the camera and detaches the page events, so the
            // camera is not held after leaving.
            MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.eNotifyNavigationBackMessage.ToString(), (navigationMessage) =>
            {
                CloseCamera();
                UnsubscribeMessages();
            }, null);

            return view;
        }
        /// <summary>
        /// Unsubscribe the events so that the instantiator of this class will not receive barcode information.
        /// </summary>
        private void UnsubscribeMessages()
        {
            if (thisPage != null)
            {
                BarcodeScanView thisBSView = thisPage as BarcodeScanView;

                thisPage.Disappearing -= BarcodeScanViewRenderer_Disappearing;
                thisBSView.BarcodeScannerReEncode -= BarcodeScanViewRenderer_BarcodeScannerReEncode;
                thisBSView.BarcodeScannerSendTextToSpeak -= BarcodeScanViewRenderer_BarcodeScannerSendTextToSpeak;
            }
        }
        /// <summary>
        /// Subscribe to the events that the instantiator of this class may raise with barcode data.
        /// </summary>
        private void SubscribeMessages()
        {
            thisPage.Disappearing += BarcodeScanViewRenderer_Disappearing;
            BarcodeScanView thisBSView = thisPage as BarcodeScanView;

            thisBSView.BarcodeScannerReEncode += BarcodeScanViewRenderer_BarcodeScannerReEncode;
            thisBSView.BarcodeScannerSendTextToSpeak += BarcodeScanViewRenderer_BarcodeScannerSendTextToSpeak;
            thisBSView.BarcodeScannerNoMoreItems += BarcodeScanViewRenderer_BarcodeScannerNoMoreItems;
        }

        private void HandleBackButton()
        {
            // The page receives a PAGE_CLOSING_MESSAGE result before the camera is released and
            // the main page is replaced.
            BarcodeZXingResult m_barcodeClosingResult = new BarcodeZXingResult();

            m_barcodeClosingResult.BarcodeResultText = "N/A";
            m_barcodeClosingResult.BarcodeResultType = "PAGE_CLOSING_MESSAGE";
            m_barcodeClosingResult.BarcodeCheckBoxChecked = false;

            // Close barcode camera so that it does not hold camera open.
            BarcodeScanView BarScanView = thisPage as BarcodeScanView;
            BarScanView.BarCodeFound(m_barcodeClosingResult);

            CloseCamera();
            UnsubscribeMessages();
            Xamarin.Forms.Application.Current.MainPage = App.StaticMainPage;
        }
        /// <summary>
        /// Android label for return to previous page was tapped.
        /// </summary>
        private void PageTitleLabel_Click(object sender, EventArgs e)
        {
            HandleBackButton();
        }
        /// <summary>
        /// Android button for return to previous page was tapped.
        /// </summary>
        private void PageTitleButton_Click(object sender, EventArgs e)
        {
            HandleBackButton();
        }

        private void ContinueousCheckBox_Click(object sender, EventArgs e)
        {
            // Only mirrors the checkbox; BarcodeFoundAction reads the checkbox again itself.
            m_bContinuous = false;
            if (ContinueousCheckBox.Checked)
            {
                m_bContinuous = true;
            }
        }

        public void OnSurfaceTextureUpdated(SurfaceTexture surface)
        {
        }

        public void OnSurfaceTextureAvailable(SurfaceTexture surface, int width, int height)
        {
            // The camera is opened only once the texture exists, because the preview needs a
            // surface to draw into.
            camera = Android.Hardware.Camera.Open((int)cameraType);

            FrameLayout.LayoutParams layoutSizeParams =
                new FrameLayout.LayoutParams(width, height);
            VideoCapture.LayoutParameters = layoutSizeParams;

            // Kept so that SwitchCameraButtonTapped can attach a newly opened camera to the same
            // texture.
            surfaceTexture = surface;

            if (camera != null)
            {
                camera.SetPreviewTexture(surface);
            }

            PrepareAndStartCamera();
        }

        public bool OnSurfaceTextureDestroyed(SurfaceTexture surface)
        {
            if (camera != null)
            {
                camera.StopPreview();
                camera.Release();
                camera = null;
            }

            // Returning true tells the TextureView that the SurfaceTexture may be released.
            return true;
        }

        public void OnSurfaceTextureSizeChanged(SurfaceTexture surface, int width, int height)
        {
            // A size change restarts the preview and the capture loop on the current camera.
            PrepareAndStartCamera();
        }

        public void Measure(int width, int height)
        {
            view.Measure(width, height);
        }

        public void Layout(int nLeft, int nTop, int nRight, int nBottom)
        {
            view.Layout(nLeft, nTop, nRight, nBottom);
        }

        private void SwitchCameraButtonTapped(object sender, EventArgs e)
        {
            // The old camera is stopped and released before the other one is opened, then attached
            // to the saved texture and restarted. Both branches are identical except for the
            // facing they switch to.
            if (cameraType == CameraFacing.Front)
            {
                cameraType = CameraFacing.Back;
                if (camera != null)
                {
                    camera.StopPreview();
                    camera.Release();
                }
                camera = Android.Hardware.Camera.Open((int)cameraType);
                if (camera != null)
                {
                    camera.SetPreviewTexture(surfaceTexture);
                }

                PrepareAndStartCamera();
            }
            else
            {
                cameraType = CameraFacing.Front;
                if (camera != null)
                {
                    camera.StopPreview();
                    camera.Release();
                }
                camera = Android.Hardware.Camera.Open((int)cameraType);
                if (camera != null)
                {
                    camera.SetPreviewTexture(surfaceTexture);
                }

                PrepareAndStartCamera();
            }
        }

        private void BarcodeScanViewRenderer_BarcodeScannerNoMoreItems(object sender, int e)
        {
            // Cleared first so that a pending timer tick neither takes another picture nor re-arms
            // itself.
            _cameraActive = false;
            UnsubscribeMessages();
            CloseCamera();
            if (camera != null)
            {
                camera.StopPreview();
                camera.Release();
                camera = null;
            }
        }

        private void BarcodeScanViewRenderer_BarcodeScannerSendTextToSpeak(object sender, string e)
        {
            TextSpoken.Text = e;
        }

        /// <summary>
        /// Re-Encode camera view was tapped.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BarcodeScanViewRenderer_BarcodeScannerReEncode(object sender, string e)
        {
            // Acts only when the camera is stopped, as it is after a non-continuous result. A
            // re-encode while scanning is ignored.
            if (!_cameraActive)
            {
                CaptureImage.Visibility = ViewStates.Gone;
                Logger.LogInfo("BarcodeScanViewRenderer", "Re-Encode");
                ScanResult.Text = "";
                Error.Text = "";
                m_sExceptionText = "";

                TextSpoken.Text = e;

                RestartCamera();

                // Called directly rather than waiting for the timer. Since RestartCamera left
                // _cameraActive true, this takes a picture at once and re-arms the timer.
                decodeTimerCallback();
            }
        }

        private void BarcodeScanViewRenderer_Disappearing(object sender, System.EventArgs e)
        {
            // When the main page opens, close the camera so that the camera is not active through the camera preview disappear.
            _cameraActive = false;
            UnsubscribeMessages();
            CloseCamera();
        }
        /// <summary>
        /// Timer call back to continuously decode the picture in the preview screen.
        /// </summary>
        private void decodeTimerCallback()
        {
            // Counts ticks after a result. Example: _imageDecoded becomes true with the counter at
            // 0, ticks raise it to 1 through 6, and at 6 (greater than 5) both are reset. That is
            // six ticks, about 1.8 s at 300 ms each.
            if (_imageDecoded)
            {
                _imageDecodedCounter++;
                if (_imageDecodedCounter > 5)
                {
                    _imageDecodedCounter = 0;
                    _imageDecoded = false;
                }
            }
            if (_cameraActive)
            {
                PhotoHandlerTakePicture();
                // Re-posting here turns the single-shot timer into a loop. Once _cameraActive is
                // false, nothing re-posts and the loop ends.
                m_decodeTimer.RefireCircuit();
            }
        }

        /// <summary>
        /// Stop the preview, release the camera and mark the camera as inactive.
        /// </summary>
        private void CloseCamera()
        {
            // Only Java.Lang.InterruptedException is caught; any other exception from StopPreview
            // or Release propagates to the caller.
            try
            {
                if (camera != null)
                {
                    camera.StopPreview();
                    camera.Release();
                    camera = null;
                }
                _cameraActive = false;
            }
            catch (Java.Lang.InterruptedException ex)
            {
                Logger.LogError(TAG, "Error Interrupted while trying to lock camera closing. {0}", ex.Message);
            }
        }

        private void RestartCamera()
        {
            // The preview is stopped so that the orientation and overlay are set up before it
            // starts again.
            if (camera != null)
            {
                camera.StopPreview();
            }

            _cameraActive = false;

            Display m_dDisplay = activity.WindowManager.DefaultDisplay;

            // Screen rotation 0 turns the preview 90 degrees and rotation 270 turns it 180
            // degrees; any other rotation leaves the orientation unchanged.
            if (m_dDisplay.Rotation == SurfaceOrientation.Rotation0 )
            {
                if (camera != null)
                {
                    camera.SetDisplayOrientation(90);
                }
            }
            if (m_dDisplay.Rotation == SurfaceOrientation.Rotation270)
            {
                if (camera != null)
                {
                    camera.SetDisplayOrientation(180);
                }
            }

            Error.Text = "";
            ScanResult.Text = "";
            CaptureImage.Visibility = ViewStates.Gone;
            // An overlay built earlier is shown again, because the overlay event fires only once.
            if (m_OverlayBitmap != null)
            {
                CaptureImage.Visibility = ViewStates.Visible;
                CaptureImage.SetImageBitmap(m_OverlayBitmap);
                Logger.LogInfo("BarcodeScanViewRenderer", "RestartCamera set overlay");
            }

            if (camera != null)
            {
                camera.StartPreview();
            }
            _cameraActive = true;

        }

        private void PrepareAndStartCamera()
        {
            RestartCamera();
            // The first picture is taken at once and the timer schedules the rest. Start does
            // nothing while the timer is already pending.
            PhotoHandlerTakePicture();
            m_decodeTimer.Start();
        }

        private void PhotoHandlerTakePicture()
        {
            // The PhotoHandler is created lazily once, so its events are subscribed only once.
            if (ph == null)
            {
                ph = new PhotoHandler(thisContext, _overlayPlaced);
                ph.OnBarcodeFound += Ph_OnBarcodeFound;
                ph.OnBarcodeFoundBitmap += Ph_OnBarcodeFoundBitmap;
                ph.OnErrorText += Ph_OnErrorText;
                ph.OnZXingText += Ph_OnZXingText;
                ph.OnCreatedOverlayBitmap += Ph_OnCreatedOverlayBitmap;
            }

            // The decoder runs on a separate thread
            if ((ph != null) && (!ph.IsDecoderRunning()) && _cameraActive)
            {
                // Reached only when the PhotoHandler's decoder is idle and the camera is active.
                // The handler is passed as the JPEG callback, the fourth argument of TakePicture.
                if (camera != null)
                {
                    camera.TakePicture(null, null, null, ph);
                }
                // Set after the first shot is requested, even when camera is null.
                _overlayPlaced = true;

                if (camera != null)
                {
                    // TakePicture stops the preview, so it is restarted here to keep the screen
                    // live.
                    camera.StartPreview();
                }
            }
        }

        private void Ph_OnZXingText(object sender, string e)
        {
            // The text is stored before the UI update is posted; SetScanResultAction reads the
            // field when it later runs on the UI thread.
            m_sTextScanResult = e;
            Logger.LogInfo("BarcodeScanViewRenderer", "Ph_OnZXingText set scan result to: {0}", e);
            try
            {
                (thisContext as Activity).RunOnUiThread(() =>
                {
                    SetScanResultAction();
                });
            }
            catch (Java.Lang.InterruptedException exException)
            {
                m_sExceptionText = exException.Message;
            }

        }

        private void SetScanResultAction()
        {
            // The error line shows the decoder error text followed by any text from a caught
            // InterruptedException.
            Error.Text = m_sErrorText + m_sExceptionText;
            ScanResult.Text = m_sTextScanResult;
        }

        private void Ph_OnErrorText(object sender, string e)
        {
            m_sErrorText = e;
            Logger.LogInfo("BarcodeScanViewRenderer", "Ph_OnErrorText set error text to: {0}", e);
            try
            {
                (thisContext as Activity).RunOnUiThread(() =>
                {
                    SetErrorTextAction();
                });
            }
            catch (Java.Lang.InterruptedException exException)
            {
                m_sExceptionText = exException.Message;
            }
        }

        private void SetErrorTextAction()
        {
            Error.Text = m_sErrorText + m_sExceptionText;
            Logger.LogInfo("BarcodeScanViewRenderer", "SetErrorTextAction set error text to: {0}", Error.Text);
        }

        private void Ph_OnBarcodeFoundBitmap(object sender, Bitmap e)
        {
            // The bitmap is frozen once a result has been accepted, so the image shown matches
            // that result.
            if (!_imageDecoded)
            {
                m_CameraDecodedBitmap = e;
            }
        }

        private void Ph_OnCreatedOverlayBitmap(object sender, Bitmap e)
        {
            CaptureImage.Visibility = ViewStates.Visible;
            m_OverlayBitmap = e;
            CaptureImage.SetImageBitmap(e);
            Logger.LogInfo("BarcodeScanViewRenderer", "Ph_OnCreatedOverlayBitmap set CaptureImage to overlay");
        }

        /// <summary>
        /// Barcode found callback from PhotoHandler object.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ph_OnBarcodeFound(object sender, BarcodeZXingResult e)
        {
            // Only the first result in each suppression window is accepted; later ones are dropped
            // until decodeTimerCallback clears _imageDecoded.
            if (!_imageDecoded)
            {
                _imageDecoded = true;
                m_bccResult = e;
                
                if (BarcodePlaySound != null)
                {
                    // The sound request is raised before the UI work is queued, so it is not
                    // delayed by the UI thread.
                    BarcodePlaySound(this, 1);
                }

                try
                {
                    (thisContext as Activity).RunOnUiThread(() =>
                    {
                        BarcodeFoundAction();
                    });
                }
                catch (Java.Lang.InterruptedException exException)
                {
                    m_sExceptionText = exException.Message;
                }
            }
        }

        private void BarcodeFoundAction()
        {
            // A null result sends at most one RESET_BARCODE_SCANNER message until a real result
            // arrives.
            if(m_bccResult == null )
            {
                if(!m_bResetScanner)
                {
                    m_bResetScanner = true;
                    BarcodeZXingResult barcodeCReset = new BarcodeZXingResult();

                    barcodeCReset.BarcodeResultText = "N/A";
                    barcodeCReset.BarcodeResultType = "RESET_BARCODE_SCANNER";
                    BarcodeScanView BarScanView = thisPage as BarcodeScanView;
                    BarScanView.BarCodeFound(barcodeCReset);
                }
                return;
            }
            // Cleared here, so the block at the end of this method always runs for a non-null
            // result.
            m_bResetScanner = false;

            m_bContinuous = false;

            // The checkbox state is read at result time; a checked box also marks the result
            // itself.
            if (ContinueousCheckBox.Checked)
            {
                m_bccResult.BarcodeCheckBoxChecked = true;
                m_bContinuous = true;
            }

            // In single-scan mode the preview stops and _cameraActive becomes false, which ends
            // the timer loop. A re-encode restarts it.
            if (!m_bContinuous)
            {
                if (camera != null)
                {
                    camera.StopPreview();
                }

                _cameraActive = false;

                if (m_CameraDecodedBitmap != null)
                {
                    CaptureImage.Visibility = ViewStates.Visible;
                    CaptureImage.SetImageBitmap(m_CameraDecodedBitmap);
                    Logger.LogInfo("BarcodeScanViewRenderer", "BarcodeFoundAction set CaptureImage");
                }
            }
            Error.Text = m_sErrorText + m_sExceptionText;
            ScanResult.Text = m_bccResult.BarcodeResultText;
            Logger.LogInfo("BarcodeScanViewRenderer", "BarcodeFoundAction set result text: {0}", m_bccResult.BarcodeResultText);
            BarcodeScanView BarScanviw = thisPage as BarcodeScanView;
            // The page receives the real result first, then the reset below.
            BarScanviw.BarCodeFound(m_bccResult);

            // Because m_bResetScanner was cleared earlier, each real result is followed by exactly
            // one RESET_BARCODE_SCANNER message. Example: A is found, so BarCodeFound(A) is
            // called, then the reset, and the flag is left true.
            if (!m_bResetScanner)
            {
                m_bResetScanner = true;
                BarcodeZXingResult barcodeFReset = new BarcodeZXingResult();

                barcodeFReset.BarcodeResultText = "N/A";
                barcodeFReset.BarcodeResultType = "RESET_BARCODE_SCANNER";
                BarcodeScanView BScanView = thisPage as BarcodeScanView;
                BScanView.BarCodeFound(barcodeFReset);
            }
        }
    }
}
