/*
 * Drives barcode scanning with the Camera2 API on the screen it inflates. When the renderer
 * reports the TextureView surface, a background handler thread starts and the first camera that is
 * not front-facing is opened. That camera gets a JPEG ImageReader whose listener raises the
 * barcode, bitmap, text and overlay events handled by the Ph_ methods. While _cameraActive is set,
 * a repeating timer calls TakePhoto, and each still capture pauses the preview, which UnlockFocus
 * resumes. The first barcode found sets _imageDecoded, plays the sound, reports to the page and,
 * unless continuous scanning is checked, closes the camera. Every path that closes the camera
 * stops the background thread first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Android;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Preferences;
using Android.App;
using Android.Hardware;
using Android.Media;
using Android.Hardware.Camera2;
using Android.Net;
using Android.Hardware.Camera2.Params;
using Android.Hardware.Lights;
using Java.Lang.Reflect;
using Java.Util;
using Java.Lang;
using Java.Util.Concurrent;
using GalreNix.Droid;
using Xamarin.Forms;
using Java.IO;
using Xamarin.Essentials;
using AndroidX.Core.Content;
using Size = Android.Util.Size;
using Point = Android.Graphics.Point;
using Button = Android.Widget.Button;
using CheckBox = Android.Widget.CheckBox;
using View = Android.Views.View;
using Math = System.Math;


namespace GalreNix.Droid
{
    public class CameraDroid
    {
        BarcodeScanViewRenderer thisView;
        Page thisPage;
        RouteModel m_rmData;

        private Size _idealPhotoSize = new Size(480, 640);

        /// <summary>
        /// Request code passed with the camera permission request.
        /// </summary>
        public static readonly int REQUEST_CAMERA_PERMISSION = 1;
        /// <summary>
        /// Upper bounds for the preview stream size, applied after the display size.
        /// </summary>
        private static readonly int MAX_PREVIEW_WIDTH = 1920;
        private static readonly int MAX_PREVIEW_HEIGHT = 1080;
        /// <summary>
        /// Maps display rotation to JPEG degrees and is filled in the constructor. It is static, so
        /// all instances share it.
        /// </summary>
        private static readonly SparseIntArray ORIENTATIONS = new SparseIntArray();
        private static readonly SparseIntArray Orientations = new SparseIntArray();
        /// <summary>
        /// Capture states, read and written by CameraCaptureListener through mState.
        /// </summary>
        public const int STATE_PREVIEW = 0;
        public const int STATE_WAITING_LOCK = 1;
        public const int STATE_WAITING_PRECAPTURE = 2;
        public const int STATE_WAITING_NON_PRECAPTURE = 3;
        public const int STATE_PICTURE_TAKEN = 4;

        /// <summary>
        /// Public so CameraCaptureListener can advance it from the camera callbacks.
        /// </summary>
        public int mState = 0;
        /// <summary>
        /// Public and settable. StartPreview, TakePhoto and UpdatePreview return early while it is
        /// null, and CloseCamera closes it and sets it back to null.
        /// </summary>
        public CameraDevice CameraDevice;
        private readonly CameraStateListener _cameraStateListener;
        private readonly CameraCaptureListener _cameraCaptureListener;
        private CaptureRequest.Builder _previewBuilder, _captureBuilder;
        private CaptureRequest _previewRequest;
        private CameraCaptureSession _previewSession;
        private SurfaceTexture _viewSurface;
        /// <summary>
        /// Blocks a second OpenCamera while one is in progress. It is cleared by CloseCamera and
        /// when no suitable camera is found.
        /// </summary>
        public bool OpeningCamera { private get; set; }
        private AutoFitTextureView _cameraTexture;
        private Size _previewSize;

        private readonly Context _context;
        private CameraManager _manager;
        private bool _flashSupported;
        private Size[] _supportedJpegSizes;
        private HandlerThread _backgroundThread;
        private Handler _backgroundHandler;
        private ImageReader _imageReader;
        private string _cameraId;
        private LensFacing lensFacing;
        private Activity activity;
        private BarcodeZXingResult m_bccResult;

        private string m_sTextScanResult;
        private string m_sErrorText;
        private string m_sExceptionText;

        private bool _overlayPlaced;
        /// <summary>
        /// Set by the first barcode found. While it is set, further found events and their bitmaps
        /// are ignored. DecodeTimerCallback clears it after six ticks.
        /// </summary>
        private bool _imageDecoded;
        private Bitmap m_CameraDecodedBitmap;
        private Bitmap m_OverlayBitmap;
        /// <summary>
        /// Gates TakePhoto, the timer's captures and LockFocus. OpenCamera sets it;
        /// StopBackgroundThread, CloseCamera, BarcodeFoundAction and the page handlers clear it.
        /// </summary>
        private bool _cameraActive;
        /// <summary>
        /// Ensures RESET_BARCODE_SCANNER goes out once per result. BarcodeFoundAction clears it
        /// before reporting a result and sets it when sending the reset.
        /// </summary>
        private bool m_bResetScanner;
        /// <summary>
        /// Mirrors the continuous check box. When true, a found barcode leaves the camera running.
        /// </summary>
        private bool m_bContinuous;
        /// <summary>
        /// Its callback is DecodeTimerCallback, which calls RefireCircuit at the end of each tick.
        /// OpenCamera starts it.
        /// </summary>
        aDispatcherSingleCallbackTimer m_decodeTimer;
        private int _imageDecodedCounter;

        private Button PageTitleButton;
        private TextView PageTitleLabel;
        private TextView TextSpoken;
        private TextView Error;
        private TextView ScanResult;
        private ImageView CaptureImage;
        private Button switchCameraButton;
        private CheckBox ContinueousCheckBox;
        private View view;
        /// <summary>
        /// Raised with the value 1 when a barcode is first found; the renderer plays its beep on
        /// it.
        /// </summary>
        public event EventHandler<int> BarcodePlaySound;

        /// <summary>
        /// Stores references and resets state only. Nothing touches the camera or the layout until
        /// SetupUserInterface and the surface callback run.
        /// </summary>
        public CameraDroid(Context context, BarcodeScanViewRenderer view, Page page, RouteModel rmData)
        {
            // Constructor
            _context = context;
            _cameraStateListener = new CameraStateListener { Camera = this };
            _cameraCaptureListener = new CameraCaptureListener(this);
            m_rmData = rmData;
            thisView = view;
            thisPage = page;
            _overlayPlaced = false;
            _imageDecoded = false;
            m_sTextScanResult = "";
            m_sErrorText = "";
            m_sExceptionText = "";
            m_bccResult = null;
            m_CameraDecodedBitmap = null;
            m_OverlayBitmap = null;
            _cameraActive = false;
            m_decodeTimer = new aDispatcherSingleCallbackTimer(DecodeTimerCallback, 300);

            ORIENTATIONS.Append((int)SurfaceOrientation.Rotation0, 90);
            ORIENTATIONS.Append((int)SurfaceOrientation.Rotation90, 0);
            ORIENTATIONS.Append((int)SurfaceOrientation.Rotation180, 270);
            ORIENTATIONS.Append((int)SurfaceOrientation.Rotation270, 180);
        }

        /// <summary>
        /// Inflates the portrait layout, wires the widgets and page events, and returns the root
        /// view for the renderer to add. The context must be an Activity, because the cast result
        /// is dereferenced right away. activity is kept for later window, permission and UI-thread
        /// calls.
        /// </summary>
        public View SetupUserInterface()
        {
            activity = _context as Activity;
            view = (activity).LayoutInflater.Inflate(Resource.Layout.CameraLayoutPortrait, thisView, false);

            PageTitleButton = view.FindViewById<Button>(Resource.Id.clPageTitleButton);
            PageTitleButton.Click += PageTitleButton_Click;
            PageTitleLabel = view.FindViewById<TextView>(Resource.Id.clPageTitleLabel);
            PageTitleLabel.Clickable = true;
            PageTitleLabel.Click += PageTitleLabel_Click;

            CaptureImage = view.FindViewById<ImageView>(Resource.Id.clCaptureImage);
            TextSpoken = view.FindViewById<TextView>(Resource.Id.clTEXTSpoken);
            Error = view.FindViewById<TextView>(Resource.Id.clError);
            ScanResult = view.FindViewById<TextView>(Resource.Id.clScanResult);
            ContinueousCheckBox = view.FindViewById<CheckBox>(Resource.Id.chkContinuous);
            ContinueousCheckBox.Click += ContinueousCheckBox_Click;
            switchCameraButton = view.FindViewById<Button>(Resource.Id.switchCameraButton);

            // the continuous option is only offered for batch scanning
            if (BarcodeScanView.mg_btInventoryTypeScan != BarcodeScanView.BarcodeScanType.eBatchScan)
            {
                ContinueousCheckBox.Visibility = ViewStates.Gone;
            }

            _cameraTexture = view.FindViewById<AutoFitTextureView>(Resource.Id.cameraTexture);
            // The renderer forwards the surface callbacks to SurfaceTextureNowAvailable and its
            // siblings, and that is what starts the camera.
            _cameraTexture.SurfaceTextureListener = thisView;

            m_CameraDecodedBitmap = null;
            m_OverlayBitmap = null;
            m_sTextScanResult = "";
            m_sErrorText = "";
            m_sExceptionText = "";
            m_bccResult = null;

            _overlayPlaced = false;
            _imageDecoded = false;

            SubscribeMessages();

            // Add a subscribe to the messenger center here to stop the background thread so that:
            // 1. Don't get the Java.Lang.Runtime exception crash.
            // 2. Stop the barcode reader and close the camera.
            MessagingCenter.Subscribe<NavigationMessage>(
                this, NavigationMessage.eNavigationMessage.ClosingApplication.ToString(), (navigationMessage) =>
            {
                StopBackgroundThread();
                CloseCamera();
                UnsubscribeMessages();
            }, null);
            return view;
        }

        /// <summary>
        /// Reports a PAGE_CLOSING_MESSAGE result with text N/A and the box unchecked, shuts the
        /// camera down, detaches the page events and puts the stored main page back.
        /// </summary>
        private void HandleBackButton()
        {
            BarcodeZXingResult bccResult = new BarcodeZXingResult();
            bccResult.BarcodeResultText = "N/A";
            bccResult.BarcodeResultType = "PAGE_CLOSING_MESSAGE";
            bccResult.BarcodeCheckBoxChecked = false;
            (thisPage as BarcodeScanView).BarCodeFound(bccResult);

            // The thread is stopped before the camera is closed, the same order as on the other
            // closing paths.
            StopBackgroundThread();
            CloseCamera();

            UnsubscribeMessages();

            Xamarin.Forms.Application.Current.MainPage = App.StaticMainPage;
        }

        private void PageTitleLabel_Click(object sender, EventArgs e)
        {
            HandleBackButton();
        }

        private void PageTitleButton_Click(object sender, EventArgs e)
        {
            HandleBackButton();
        }

        /// <summary>
        /// Recomputed from the box on every click, so it matches the checked state.
        /// </summary>
        private void ContinueousCheckBox_Click(object sender, EventArgs e)
        {
            m_bContinuous = false;
            if (ContinueousCheckBox.Checked)
            {
                m_bContinuous = true;
            }
        }

        private void UnsubscribeMessages()
        {
            thisPage.Disappearing -= BarcodeScanViewRenderer_Disappearing; ;
            (thisPage as BarcodeScanView).BarcodeScannerReEncode -= BarcodeScanViewRenderer_BarcodeScannerReEncode;
            (thisPage as BarcodeScanView).BarcodeScannerSendTextToSpeak -= BarcodeScanViewRenderer_BarcodeScannerSendTextToSpeak;
        }

        private void SubscribeMessages()
        {
            thisPage.Disappearing += BarcodeScanViewRenderer_Disappearing;
            (thisPage as BarcodeScanView).BarcodeScannerReEncode += BarcodeScanViewRenderer_BarcodeScannerReEncode;
            (thisPage as BarcodeScanView).BarcodeScannerSendTextToSpeak += BarcodeScanViewRenderer_BarcodeScannerSendTextToSpeak;
            (thisPage as BarcodeScanView).BarcodeScannerNoMoreItems += BarcodeScanViewRenderer_BarcodeScannerNoMoreItems;
        }

        /// <summary>
        /// Measure and Layout do nothing until SetupUserInterface has inflated the view. Layout
        /// places the view at the origin with the given size.
        /// </summary>
        public void Measure(int width, int height)
        {
            if (view != null)
            {
                view.Measure(width, height);
            }
        }

        public void Layout(int width, int height)
        {
            if (view != null)
            {
                view.Layout(0, 0, width, height);
            }
        }

        /// <summary>
        /// The background thread must exist before OpenCamera, because SetUpCameraOutputs registers
        /// the ImageReader listener on _backgroundHandler.
        /// </summary>
        public void SurfaceTextureNowAvailable(SurfaceTexture surface, int width, int height)
        {
            _viewSurface = surface;
            StartBackgroundThread();
            OpenCamera(width, height);
        }

        /// <summary>
        /// Returning true tells the TextureView that the SurfaceTexture is released here. The
        /// camera device is closed on this path as well.
        /// </summary>
        public bool SurfaceTextureNowDestroyed(SurfaceTexture surface)
        {
            // Stop the background thread to gracefully finish Camera use and data processing
            StopBackgroundThread();
            CloseCamera();
            return true;
        }

        public void SurfaceTextureSizeNowChanged(SurfaceTexture surface, int width, int height)
        {
            ConfigureTransform(width, height);
        }

        public void SurfaceTextureNowUpdated(SurfaceTexture surface)
        {

        }

        /// <summary>
        /// Keeps only the choices that fit within maxWidth x maxHeight and have exactly the aspect
        /// ratio of aspectRatio, checked with integer math. For example, with 4032 x 3024, 1440 x
        /// 1080 passes because 1440 * 3024 / 4032 = 1080. Among sizes at least as large as the view
        /// it returns the smallest by area. Failing that it returns the largest smaller size, and
        /// failing both it logs and returns the first choice.
        /// </summary>
        private static Size ChooseOptimalSize(Size[] choices, int textureViewWidth, int textureViewHeight, int maxWidth, int maxHeight, Size aspectRatio)
        {
            var bigEnough = new List<Size>();
            var notBigEnough = new List<Size>();
            int w = aspectRatio.Width;
            int h = aspectRatio.Height;
            for (int i = 0; i < choices.Length; i++)
            {
                var option = choices[i];
                if (option.Width <= maxWidth && option.Height <= maxHeight && option.Height == option.Width * h / w)
                {
                    if (option.Width >= textureViewWidth && option.Height >= textureViewHeight)
                    {
                        bigEnough.Add(option);
                    }
                    else
                    {
                        notBigEnough.Add(option);
                    }
                }
            }

            if (bigEnough.Count > 0)
            {
                return (Size)Collections.Min(bigEnough, new CompareSizesByArea());
            }

            if (notBigEnough.Count > 0)
            {
                return (Size)Collections.Max(notBigEnough, new CompareSizesByArea());
            }

            Logger.LogError("CameraDroid", "Couldn't find any suitable preview size");
            return choices[0];
        }


        /// <summary>
        /// Rotates the texture around its centre by nDegrees, then scales so the rotated frame
        /// fills the view again. For a 1080 x 1920 view at 90 degrees the rotated bounds are 1920 x
        /// 1080, so x is scaled by 1080 / 1920 = 0.5625 and y by 1920 / 1080, about 1.78. At 180
        /// degrees both scales are 1.
        /// </summary>
        private void SetTransform(int nDegrees, int nTWidth, int nTHeight)
        {
            Matrix m = new Matrix();

            // The integer halving happens before the float conversion, so odd sizes lose half a
            // pixel.
            float centerX = nTWidth / 2;
            float centerY = nTHeight / 2;
            m.PostRotate(nDegrees, centerX, centerY);

            RectF viewRect = new RectF(0, 0, nTWidth, nTHeight);
            RectF bufferRect = new RectF();
            // MapRect writes into bufferRect the bounding box of the view rectangle after
            // rotation.
            m.MapRect(bufferRect, viewRect);

            m.PostScale(nTWidth / bufferRect.Width(), nTHeight / bufferRect.Height(), centerX, centerY);

            _cameraTexture.SetTransform(m);
        }


        /// <summary>
        /// Chooses the counter-rotation for the current display rotation and uses the texture
        /// view's own size; viewWidth and viewHeight are not read. At Rotation0 no transform is
        /// set, so any earlier matrix stays on the texture.
        /// </summary>
        public void ConfigureTransform(int viewWidth, int viewHeight)
        {

            int rotation = (int)activity.WindowManager.DefaultDisplay.Rotation;
            int tWidth = _cameraTexture.Width;
            int tHeight = _cameraTexture.Height;

            if (rotation == (int)SurfaceOrientation.Rotation90)
            {
                SetTransform(270, tWidth, tHeight);
            }
            else if (rotation == (int)SurfaceOrientation.Rotation270)
            {
                SetTransform(90, tWidth, tHeight);
            }
            else if (rotation == (int)SurfaceOrientation.Rotation180)
            {
                SetTransform(180, tWidth, tHeight);
            }
        }

        /// <summary>
        /// Example: Rotation0 maps to 90. With a sensor at 90 the result is (90 + 90 + 270) % 360 =
        /// 90; with a sensor at 270 it is (90 + 270 + 270) % 360 = 270. Reads mSensorOrientation,
        /// so the result depends on SetUpCameraOutputs having run.
        /// </summary>
        int GetOrientation(int rotation)
        {
            // Sensor orientation is 90 for most devices, or 270 for some devices (eg. Nexus 5X)
            // We have to take that into account and rotate JPEG properly.
            // For devices with orientation of 90, we simply return our mapping from ORIENTATIONS.
            // For devices with orientation of 270, we need to rotate the JPEG 180 degrees.
            return (ORIENTATIONS.Get(rotation) + mSensorOrientation + 270) % 360;
        }
        /// <summary>
        /// Mounting angle of the chosen camera's sensor, from its characteristics. It stays 0 until
        /// SetUpCameraOutputs finds a camera.
        /// </summary>
        private int mSensorOrientation;

        /// <summary>
        /// Takes the first camera that is not front-facing and has a stream map, then returns. If
        /// none is found, _cameraId stays as it was and _imageReader is not made. OpenCamera does
        /// not open a camera while that id is null.
        /// </summary>
        private void SetUpCameraOutputs(int width, int height)
        {
            // Fetched again on every call, because CloseCamera sets _manager to null.
            _manager = (CameraManager)_context.GetSystemService(Context.CameraService);

            try
            {
                for (int i = 0; i < _manager.GetCameraIdList().Length; i++)
                {
                    string cameraId = _manager.GetCameraIdList()[i];
                    CameraCharacteristics characteristics = _manager.GetCameraCharacteristics(cameraId);
                    Integer facing = (Integer)characteristics.Get(CameraCharacteristics.LensFacing);
                    // Back-facing, external and unreported lenses all qualify; only front lenses
                    // are skipped.
                    if (facing == null || facing != Integer.ValueOf((int)LensFacing.Front))
                    {
                        StreamConfigurationMap streamConfigurationMap =
                        (StreamConfigurationMap)characteristics.Get(CameraCharacteristics.ScalerStreamConfigurationMap);

                        if (streamConfigurationMap != null)
                        {
                            var jpegSizes = streamConfigurationMap.GetOutputSizes((int)ImageFormatType.Jpeg);

                            // The largest JPEG size by area sets the ImageReader size and is also
                            // the aspect-ratio target for the preview size. The value 2 lets the
                            // reader hold up to two images at once.
                            Size largest = (Size)Collections.Max(Arrays.AsList(jpegSizes), new CompareSizesByArea());
                            _imageReader = ImageReader.NewInstance(Convert.ToInt32(largest.Width), Convert.ToInt32(largest.Height), ImageFormatType.Jpeg, 2);

                            var imageReader = new ImageAvailableListener();
                            // Receives _overlayPlaced and the surface size as they are at the
                            // moment of setup.
                            imageReader.InitializePreviewControl(_context, _overlayPlaced, width, height);
                            _imageReader.SetOnImageAvailableListener(imageReader, _backgroundHandler);

                            // Hook up the barcode found, error text and Rcode text events
                            SetImageAvailableListenerEvents(imageReader);

                            SurfaceOrientation displayRotation = activity.WindowManager.DefaultDisplay.Rotation;
                            mSensorOrientation = (int)characteristics.Get(CameraCharacteristics.SensorOrientation);

                            // The sensor is turned 90 degrees from the display in two cases: a
                            // portrait display with a 90 or 270 sensor, or a landscape display
                            // with a 0 or 180 sensor. In those cases width and height are
                            // exchanged before being compared with camera sizes.
                            bool swappedDimensions = false;
                            switch (displayRotation)
                            {
                                case SurfaceOrientation.Rotation0:
                                case SurfaceOrientation.Rotation180:
                                    if (mSensorOrientation == 90 || mSensorOrientation == 270)
                                    {
                                        swappedDimensions = true;
                                    }
                                    break;
                                case SurfaceOrientation.Rotation90:
                                case SurfaceOrientation.Rotation270:
                                    if (mSensorOrientation == 0 || mSensorOrientation == 180)
                                    {
                                        swappedDimensions = true;
                                    }
                                    break;
                                default:
                                    Logger.LogError("CameraDroid", "Display rotation is invalid: " + displayRotation);
                                    break;
                            }

                            Point displaySize = new Point();
                            activity.WindowManager.DefaultDisplay.GetSize(displaySize);
                            int rotatedPreviewWidth = width;
                            int rotatedPreviewHeight = height;
                            int maxPreviewWidth = displaySize.X;
                            int maxPreviewHeight = displaySize.Y;

                            // Example: a 1080 x 1920 portrait surface on a 1080 x 2280 display
                            // with a 90-degree sensor becomes a 1920 x 1080 request with 2280 x
                            // 1080 allowed. The caps below reduce the allowed size to 1920 x 1080.
                            if (swappedDimensions)
                            {
                                rotatedPreviewWidth = height;
                                rotatedPreviewHeight = width;
                                maxPreviewWidth = displaySize.Y;
                                maxPreviewHeight = displaySize.X;
                            }

                            if (maxPreviewWidth > MAX_PREVIEW_WIDTH)
                            {
                                maxPreviewWidth = MAX_PREVIEW_WIDTH;
                            }

                            if (maxPreviewHeight > MAX_PREVIEW_HEIGHT)
                            {
                                maxPreviewHeight = MAX_PREVIEW_HEIGHT;
                            }

                            _previewSize = ChooseOptimalSize(
                            streamConfigurationMap.GetOutputSizes(Java.Lang.Class.FromType(typeof(SurfaceTexture))),
                            rotatedPreviewWidth,
                            rotatedPreviewHeight,
                            maxPreviewWidth,
                            maxPreviewHeight,
                            largest
                            );

                            // Portrait rotations get height by width, so the view shape matches
                            // the rotated camera frame. Landscape rotations keep width by height.
                            var display = activity.WindowManager.DefaultDisplay;
                            if (display.Rotation == SurfaceOrientation.Rotation0)
                            {
                                _cameraTexture.SetAspectRatio(_previewSize.Height, _previewSize.Width);
                            }
                            if (display.Rotation == SurfaceOrientation.Rotation270)
                            {
                                _cameraTexture.SetAspectRatio(_previewSize.Width, _previewSize.Height);
                            }
                            if (display.Rotation == SurfaceOrientation.Rotation180)
                            {
                                _cameraTexture.SetAspectRatio(_previewSize.Height, _previewSize.Width);
                            }
                            if (display.Rotation == SurfaceOrientation.Rotation90)
                            {
                                _cameraTexture.SetAspectRatio(_previewSize.Width, _previewSize.Height);
                            }

                            // The id is stored only after every setup step above has run, and the
                            // method stops at the first suitable camera.
                            _cameraId = cameraId;
                            return;
                        }
                    }
                }
            }
            catch (CameraAccessException ex)
            {
                Logger.LogError("CameraDroid", "SetUpCameraOutputs ERROR: {0}", ex.Message);
            }
            catch (NullPointerException ex)
            {
                Logger.LogError("CameraDroid", "Error: Camera2API is used but not supported. {0}", ex.Message);
                Logger.LogError("CameraDroid", "SetUpCameraOutputs ERROR: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Closes the session, then the device, then the reader. It also clears the opening flag,
        /// the manager and _cameraActive so a later OpenCamera can start over. Each part is closed
        /// only when present, so a repeated call does nothing more.
        /// </summary>
        private void CloseCamera()
        {
            try
            {
                // if no _previewSession, the camera hasn't
                // been opened so it's not required to close it
                if (_previewSession != null)
                {
                    _previewSession.Close();
                    _previewSession = null;
                }
                if (CameraDevice != null)
                {
                    CameraDevice.Close();
                    CameraDevice = null;
                }
                if (_imageReader != null)
                {
                    _imageReader.Close();
                    _imageReader = null;
                }
                _captureBuilder = null;
                OpeningCamera = false;
                _manager = null;
                _cameraActive = false;
            }
            catch (InterruptedException ex)
            {
                Logger.LogError("CameraDroid", "Error Interrupted while trying to lock camera closing. {0}", ex.Message);
            }
        }

        private void RequestCameraPermission()
        {
            activity.RequestPermissions(new[] { Manifest.Permission.Camera }, REQUEST_CAMERA_PERMISSION);
        }

        /// <summary>
        /// Does nothing while a previous open is in progress. Without camera permission it only
        /// requests the permission and returns.
        /// </summary>
        public void OpenCamera(int width, int height)
        {
            if (_context == null || OpeningCamera)
            {
                return;
            }

            if (ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.Camera) != Permission.Granted)
            {
                RequestCameraPermission();
                return;
            }

            OpeningCamera = true;
            SetUpCameraOutputs(width, height);
            if (_cameraId == null)
            {
                OpeningCamera = false;
                return;
            }
            // The handler argument is null, so the device callbacks run on the calling thread's
            // looper.
            _manager.OpenCamera(_cameraId, _cameraStateListener, null);
            
            // The flag and the timer start as soon as opening is requested. Until the preview
            // session exists, TakePhoto's checks on CameraDevice and _previewSession make the
            // early ticks return.
            _cameraActive = true;
            m_decodeTimer.Start();
        }

        /// <summary>
        /// Takes one still JPEG into the ImageReader. The repeating preview is stopped first and
        /// resumed by UnlockFocus when the capture completes, so the still capture runs alone.
        /// </summary>
        public void TakePhoto()
        {
            if (!_cameraActive)
            {
                return;
            }

            if (_context == null || CameraDevice == null)
            {
                return;
            }

            if (_previewSession == null)
            {
                return;
            }

            if (_captureBuilder == null)
            {
                // Built once per camera opening and reused; CloseCamera clears it.
                _captureBuilder = CameraDevice.CreateCaptureRequest(CameraTemplate.StillCapture);
            }

            // This surface is valid as a target because StartPreview made it one of the session's
            // outputs.
            _captureBuilder.AddTarget(_imageReader.Surface);

            _captureBuilder.Set(CaptureRequest.ControlAfMode, (int)ControlAFMode.ContinuousPicture);

            var display = activity.WindowManager.DefaultDisplay;
            // JPEG rotation from GetOrientation; for example, Rotation0 with a 90-degree sensor
            // gives 90.
            _captureBuilder.Set(CaptureRequest.JpegOrientation, GetOrientation((int)display.Rotation));

            _previewSession.StopRepeating();
            _previewSession.Capture(
                _captureBuilder.Build(),
                new CameraCaptureStillPictureSessionCallback
                {
                    OnCaptureCompletedAction = session =>
                    {
                        UnlockFocus();
                    }
                },
                null
            );
        }

        /// <summary>
        /// Creates the session with two outputs: the TextureView's preview Surface, sized to
        /// _previewSize, and the ImageReader surface that TakePhoto targets. Returns early when the
        /// device, the texture or the chosen size is missing. A failed configuration is ignored and
        /// leaves _previewSession null, so captures and UpdatePreview do nothing.
        /// </summary>
        public void StartPreview()
        {

            if (CameraDevice == null || !_cameraTexture.IsAvailable || _previewSize == null)
            {
                return;
            }

            SurfaceTexture texture = _cameraTexture.SurfaceTexture;

            texture.SetDefaultBufferSize(_previewSize.Width, _previewSize.Height);
            Surface surface = new Surface(texture);

            _previewBuilder = CameraDevice.CreateCaptureRequest(CameraTemplate.Preview);
            _previewBuilder.AddTarget(surface);

            var surfaces2 = new List<Surface>();
            surfaces2.Add(surface);
            surfaces2.Add(_imageReader.Surface);

            CameraDevice.CreateCaptureSession(surfaces2,
                new CameraCaptureStateListener
                {
                    OnConfigureFailedAction = session =>
                    {
                    },
                    OnConfiguredAction = session =>
                    {
                        // Stored before UpdatePreview is called, because that method returns early
                        // while the session is null.
                        _previewSession = session;
                        UpdatePreview();
                    }
                }, _backgroundHandler);
        }

        /// <summary>
        /// Starts the repeating preview with continuous autofocus and, when flash is supported,
        /// auto flash. The built request is kept in _previewRequest for UnlockFocus to resume.
        /// Results go to CameraCaptureListener, which ignores them while mState is STATE_PREVIEW.
        /// </summary>
        private void UpdatePreview()
        {
            if (CameraDevice == null || _previewSession == null)
            {
                return;
            }

            _previewBuilder.Set(CaptureRequest.ControlAfMode, (int)ControlAFMode.ContinuousPicture);

            SetAutoFlash(_previewBuilder);
            _previewRequest = _previewBuilder.Build();

            _previewSession.SetRepeatingRequest(_previewRequest, _cameraCaptureListener, _backgroundHandler);
        }

        /// <summary>
        /// Among sizes whose width/height ratio is within the tolerance of w / h, returns the one
        /// whose height is nearest h; the arguments come height first. When nothing fits, the
        /// tolerance grows by 0.1 and the search repeats. Example: h 480 and w 640 give a target of
        /// 1.333, so 1280 x 720 (1.778) qualifies only once the tolerance reaches 0.5. A null list
        /// returns null.
        /// </summary>
        private Size GetOptimalSize(IList<Size> sizes, int h, int w)
        {
            double ASPECT_TOLERANCE = 0.1;
            double targetRatio = (double)w / h;
            if (sizes == null)
            {
                return null;
            }

            Size optimalSize = null;
            double minDiff = double.MaxValue;

            int targetHeight = h;

            while (optimalSize == null)
            {
                foreach (Size size in sizes )
                {
                    double ratio = (double)size.Width / size.Height;

                    if (Math.Abs(ratio - targetRatio) > ASPECT_TOLERANCE)
                        continue;
                    if (Math.Abs(size.Height - targetHeight) < minDiff)
                    {
                        optimalSize = size;
                        minDiff = Math.Abs(size.Height - targetHeight);
                    }
                }

                if (optimalSize == null)
                { 
                    ASPECT_TOLERANCE += 0.1f;
                }
            }
            return optimalSize;
        }

        /// <summary>
        /// Sets auto-flash exposure only when _flashSupported is true; otherwise the builder's
        /// exposure mode stays as its template set it.
        /// </summary>
        public void SetAutoFlash(CaptureRequest.Builder requestBuilder)
        {
            if (_flashSupported)
            {
                requestBuilder.Set(CaptureRequest.ControlAeMode, (int)ControlAEMode.OnAutoFlash);
            }
        }

        /// <summary>
        /// Creates a new HandlerThread on each call. StopBackgroundThread clears both references
        /// once the thread has ended.
        /// </summary>
        private void StartBackgroundThread()
        {
            _backgroundThread = new HandlerThread("CameraBackground");
            _backgroundThread.Start();
            _backgroundHandler = new Handler(_backgroundThread.Looper);
        }

        /// <summary>
        /// _cameraActive is cleared first, so timer ticks stop capturing. QuitSafely lets messages
        /// that are already due finish, and Join waits for the thread to end. If the wait is
        /// interrupted, the references are kept and the stack trace is printed.
        /// </summary>
        private void StopBackgroundThread()
        {
            _cameraActive = false;
            if (_backgroundThread != null)
            {
                _backgroundThread.QuitSafely();

                try
                {
                    _backgroundThread.Join();
                    _backgroundThread = null;
                    _backgroundHandler = null;
                }
                catch (InterruptedException ex)
                {
                    ex.PrintStackTrace();
                }
            }
        }

        /// <summary>
        /// Starts an autofocus lock on the preview builder; 1 is the Camera2 trigger-start value.
        /// STATE_WAITING_LOCK is set before sending, so CameraCaptureListener handles the first
        /// result in that state. Does nothing while the camera is inactive.
        /// </summary>
        public void LockFocus()
        {
            if (_cameraActive)
            {
                try
                {
                    _previewBuilder.Set(CaptureRequest.ControlAfTrigger, 1);

                    mState = STATE_WAITING_LOCK;

                    _previewSession.Capture(_previewBuilder.Build(), _cameraCaptureListener, _backgroundHandler);
                }
                catch (CameraAccessException ex)
                {
                    ex.PrintStackTrace();
                }
            }
        }

        /// <summary>
        /// Sends one request with the autofocus trigger set to cancel (2), returns mState to
        /// STATE_PREVIEW and resumes the repeating preview saved by UpdatePreview. The cancel value
        /// remains in _previewBuilder for later builds. It runs after every completed still
        /// capture.
        /// </summary>
        public void UnlockFocus()
        {
            try
            {
                _previewBuilder.Set(CaptureRequest.ControlAfTrigger, 2);
                SetAutoFlash(_previewBuilder);
                _previewSession.Capture(_previewBuilder.Build(), _cameraCaptureListener, _backgroundHandler);
                mState = STATE_PREVIEW;
                _previewSession.SetRepeatingRequest(_previewRequest, _cameraCaptureListener, _backgroundHandler);

            }
            catch (CameraAccessException ex)
            {
                ex.PrintStackTrace();
            }
        }

        /// <summary>
        /// Starts precapture metering and moves mState to STATE_WAITING_PRECAPTURE before the
        /// request is sent, which is the order CameraCaptureListener expects.
        /// </summary>
        public void RunPrecaptureSequence()
        {
            try
            {
                _previewBuilder.Set(CaptureRequest.ControlAePrecaptureTrigger, (int)ControlAEPrecaptureTrigger.Start);
                mState = STATE_WAITING_PRECAPTURE;
                _previewSession.Capture(_previewBuilder.Build(), _cameraCaptureListener, _backgroundHandler);

            }
            catch (CameraAccessException ex)
            {
                ex.PrintStackTrace();
            }
        }

        /// <summary>
        /// Connects the five listener events to the Ph_ handlers; a null listener is skipped.
        /// </summary>
        private void SetImageAvailableListenerEvents(ImageAvailableListener imageReader)
        {
            if (imageReader != null)
            {
                // Barcode found event
                imageReader.OnBarcodeFound += Ph_OnBarcodeFound;
                // Hook up the barcode found bitmap event
                imageReader.OnBarcodeFoundBitmap += Ph_OnBarcodeFoundBitmap;
                // Error text event
                imageReader.OnErrorText += Ph_OnErrorText;
                // ZXing Text event
                imageReader.OnZXingText += Ph_OnZXingText;
                // Overlay Text event
                imageReader.OnCreatedOverlayBitmap += Ph_OnCreatedOverlayBitmap;
            }
        }

        /// <summary>
        /// Stops capturing and the background thread, but the camera device stays open here.
        /// </summary>
        private void BarcodeScanViewRenderer_BarcodeScannerNoMoreItems(object sender, int e)
        {
            // Don't rely on Disappearing for the camera to stop
            _cameraActive = false;
            StopBackgroundThread();
        }

        /// <summary>
        /// Sets the TextView directly, which Android allows only on the UI thread.
        /// </summary>
        private void BarcodeScanViewRenderer_BarcodeScannerSendTextToSpeak(object sender, string e)
        {
            TextSpoken.Text = e;
        }

        /// <summary>
        /// Takes an extra still capture on the page's request while the camera is active.
        /// </summary>
        private void BarcodeScanViewRenderer_BarcodeScannerReEncode(object sender, string e)
        {
            if (_cameraActive)
            {
                TakePhoto();
            }
        }

        /// <summary>
        /// Like the no-more-items handler, this leaves the device open until a closing path runs.
        /// </summary>
        private void BarcodeScanViewRenderer_Disappearing(object sender, EventArgs e)
        {
            // Don't rely on Disappearing for the camera to stop
            _cameraActive = false;
            StopBackgroundThread();
        }

        /// <summary>
        /// Stores the text and posts two UI updates. SetScanResultAction posts once more and
        /// refreshes both fields from the stored values; the second update writes e directly to
        /// ScanResult. Both show the same text unless another event changes m_sTextScanResult in
        /// between.
        /// </summary>
        private void Ph_OnZXingText(object sender, string e)
        {
            m_sTextScanResult = e;
            Logger.LogInfo("BarcodeScanViewRenderer", "Ph_OnZXingText set scan result to: {0}", e);

            try
            {
                activity.RunOnUiThread(() => {
                    SetScanResultAction();
                });

            }
            catch (InterruptedException ex)
            {
                m_sExceptionText = ex.Message;
                Logger.LogError("BarcodeScanViewRenderer", "Ph_OnZXingText ERROR: {0}", ex.Message);
            }

            try
            {
                activity.RunOnUiThread(() => {
                    ScanResult.Text = e;
                });

            }
            catch (InterruptedException ex)
            {
                m_sExceptionText = ex.Message;
                Logger.LogError("BarcodeScanViewRenderer", "Ph_OnErrorText ERROR: {0}", ex.Message);
            }
        }

        /// <summary>
        /// The stored fields are read when the posted action runs, not when it was queued, so the
        /// newest values at that moment are shown.
        /// </summary>
        private void SetScanResultAction()
        {
            // This is invoked & called within the acitivty.RunOnUiThread
            try
            {

                activity.RunOnUiThread(() => {
                    Error.Text = m_sErrorText + m_sExceptionText;
                    ScanResult.Text = m_sTextScanResult;
                });

            }
            catch (InterruptedException ex)
            {
                m_sExceptionText = ex.Message;
                Logger.LogError("BarcodeScanViewRenderer", "Ph_OnErrorText ERROR: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Stores the error, then on the UI thread shows it and replaces it with the error plus any
        /// stored exception text.
        /// </summary>
        private void Ph_OnErrorText(object sender, string e)
        {
            m_sErrorText = e;
            Logger.LogInfo("BarcodeScanViewRenderer", "Ph_OnErrorText set error text to: {0}", e);

            try
            {
                activity.RunOnUiThread(() => {
                    Error.Text = e;
                    SetErrorTextAction();

                });
            }
            catch (InterruptedException ex)
            {
                m_sExceptionText = ex.Message;
                Logger.LogError("BarcodeScanViewRenderer", "Ph_OnErrorText ERROR: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Called from the action Ph_OnErrorText posts to the UI thread, so it touches Error
        /// directly.
        /// </summary>
        private void SetErrorTextAction()
        {
            Error.Text = m_sErrorText + m_sExceptionText;
            Logger.LogInfo("BarcodeScanViewRenderer", "SetErrorTextAction set error text to: {0}", m_sErrorText + m_sExceptionText);
        }

        /// <summary>
        /// Keeps the latest bitmap only while no barcode is pending, so the stored image is not
        /// replaced during the six-tick hold.
        /// </summary>
        private void Ph_OnBarcodeFoundBitmap(object sender, Bitmap e)
        {

            if (!_imageDecoded)
            {
                  m_CameraDecodedBitmap = e;
            }
        }

        /// <summary>
        /// Shows the overlay in CaptureImage. The same ImageView later shows the decoded bitmap
        /// after a non-continuous scan.
        /// </summary>
        private void Ph_OnCreatedOverlayBitmap(object sender, Bitmap e)
        {
            // This is invoked & called within the acitivty.RunOnUiThread
            activity.RunOnUiThread(() => {
                CaptureImage.Visibility = ViewStates.Visible;

                m_OverlayBitmap = e;
                CaptureImage.SetImageBitmap(e);
                Logger.LogInfo("BarcodeScanViewRenderer", "Ph_OnCreatedOverlayBitmap set CaptureImage to overlay");
            });
        }

        /// <summary>
        /// Handles only the first event while _imageDecoded is clear. It stores the result, raises
        /// BarcodePlaySound on the calling thread and posts BarcodeFoundAction to the UI thread.
        /// Later events are dropped until DecodeTimerCallback clears the flag.
        /// </summary>
        private void Ph_OnBarcodeFound(object sender, BarcodeZXingResult e)
        {
            if (!_imageDecoded)
            {
                _imageDecoded = true;
                m_bccResult = e;

                if (BarcodePlaySound != null)
                {
                    BarcodePlaySound(this, 1);
                }

                try
                {
                    activity.RunOnUiThread(() => {
                        BarcodeFoundAction();
                    });

                }
                catch (InterruptedException ex)
                {
                    m_sExceptionText = ex.Message;
                    Logger.LogError("BarcodeScanViewRenderer", "Ph_OnBarcodeFound ERROR: {0}", ex.Message);
                }
            } 
        }

        /// <summary>
        /// Runs on the UI thread. For a stored result it reads the continuous box; when unchecked,
        /// it stops the thread, closes the camera and shows the stored bitmap. It then shows the
        /// text, hands the result to the page and follows with a RESET_BARCODE_SCANNER message.
        /// Clearing m_bResetScanner first guarantees the reset is sent every time. With no stored
        /// result, it sends only the reset, once until a result clears the flag.
        /// </summary>
        private void BarcodeFoundAction()
        {
            // This is invoked & called within the acitivty.RunOnUiThread

            if (m_bccResult == null)
            {
                if (!m_bResetScanner)
                {
                    m_bResetScanner = true;

                    BarcodeZXingResult bccResult = new BarcodeZXingResult();
                    bccResult.BarcodeResultText = "N/A";
                    bccResult.BarcodeResultType = "RESET_BARCODE_SCANNER";

                    (thisPage as BarcodeScanView).BarCodeFound(bccResult);
                }
            }
            else
            {
                m_bResetScanner = false;
                m_bContinuous = false;

                if (ContinueousCheckBox.Checked)
                {
                    // For continuous scans, the page receives BarcodeCheckBoxChecked set to true.
                    m_bccResult.BarcodeCheckBoxChecked = true;
                    m_bContinuous = true;
                }

                if (!m_bContinuous)
                {
                    StopBackgroundThread();
                    CloseCamera();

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
                TextSpoken.Text = m_bccResult.BarcodeResultText;
                Logger.LogInfo("BarcodeScanViewRenderer", "BarcodeFoundAction set result text: {0}", m_bccResult.BarcodeResultText);

                (thisPage as BarcodeScanView).BarCodeFound(m_bccResult);

                if (!m_bResetScanner)
                {
                    m_bResetScanner = true;

                    BarcodeZXingResult bccResult = new BarcodeZXingResult();
                    bccResult.BarcodeResultText = "N/A";
                    bccResult.BarcodeResultType = "RESET_BARCODE_SCANNER";

                    (thisPage as BarcodeScanView).BarCodeFound(bccResult);
                }
            }

        }

        /// <summary>
        /// Runs on each timer tick. A pending decode is held for six ticks: the counter reaches 6,
        /// exceeds 5, and both the counter and the flag reset. While the camera is active, each
        /// tick requests a still capture and sets _overlayPlaced. RefireCircuit is called on every
        /// tick, whether the camera is active or not.
        /// </summary>
        private void DecodeTimerCallback()
        {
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
                TakePhoto();

                _overlayPlaced = true;
            }
            m_decodeTimer.RefireCircuit();
        }

    }

}
