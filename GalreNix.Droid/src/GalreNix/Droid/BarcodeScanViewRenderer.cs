/*
 * Android page renderer for BarcodeScanView that hosts the camera screen and beeps when a barcode
 * is found. On first attachment it creates either the Camera2-based CameraDroid (Lollipop and
 * later) or KitKatCameraControl, adds the view that control inflates and subscribes to its
 * BarcodePlaySound event. The renderer is the TextureView surface listener, so every surface
 * callback arrives here and is passed to whichever control was created. After a successful setup,
 * exactly one of the two control fields is non-null. The beep is synthesized as 16-bit PCM and
 * replayed through a fresh AudioTrack on each event.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using GalreNix;
using GalreNix.Droid;
using RCode9XLib;
using Android.Views.InputMethods;
using Android.Graphics;
using Torvara.Constants;
using Java.IO;
using Android.Content;
using System;
using System.Runtime;
using System.Drawing;
using Android.Media;
using Android.Views;
using Android.Hardware.Camera2;

[assembly: ExportRenderer(typeof(BarcodeScanView), typeof(GalreNix.Droid.BarcodeScanViewRenderer))]
namespace GalreNix.Droid
{
    public class BarcodeScanViewRenderer : PageRenderer, Android.Views.TextureView.ISurfaceTextureListener
    {
        Android.Content.Context thisContext;

        RouteModel m_rmData;
        const int duration = 150; // milliseconds
        const int sampleRate = 8000;



        /// <summary>
        /// 150 ms at 8000 samples per second gives 1200 samples.
        /// </summary>
        const int numSamples = duration * sampleRate / 1000;
        /// <summary>
        /// Static, so all renderer instances share it. GenTone rewrites it with the same values
        /// each time.
        /// </summary>
        static double[] sample = new double[numSamples];
        const double freqOfTone = 1400; // hz


        KitKatCameraControl mKitKatCameraControl;
        CameraDroid _camera;

        /// <summary>
        /// Two bytes per 16-bit sample, 2400 bytes in all.
        /// </summary>
        byte[] generatedSnd = new byte[2 * numSamples];
        AudioTrack m_track;

        /// <summary>
        /// The audio track is released only when disposing is true; the base renderer is disposed
        /// in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseTrack();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Releases the beep's native audio track, if one is held.
        /// </summary>
        void ReleaseTrack()
        {
            if (m_track != null)
            {
                m_track.Release();
                m_track = null;
            }
        }

        public BarcodeScanViewRenderer(Android.Content.Context context) : base(context)
        {
            thisContext = context;
            this.AutoPackage = false;
        }

        [Obsolete("This constructor is obsolete as of version 2.5. Please use BarcodeScanViewRenderer(Context) instead.")]
        public BarcodeScanViewRenderer()
        {
            this.AutoPackage = false;
        }

        /// <summary>
        /// Setup runs only when a new element is attached with no previous one. A swap from an old
        /// element or a detach returns right away. Errors are logged, which leaves the page without
        /// a camera view.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
		{
			base.OnElementChanged(e);

			if (e.OldElement != null || this.Element == null)
			{
				return;
			}

            try
			{
                m_rmData = new RouteModel();

                // Camera2 needs API 21 (Lollipop); older devices use the legacy camera control.
                if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Lollipop)
                {
                    _camera = new CameraDroid(this.Context, this, this.Element, m_rmData);
                    mKitKatCameraControl = null;

                    _camera.BarcodePlaySound += MKitKatCameraControl_BarcodePlaySound;

                    AddView(_camera.SetupUserInterface());
                }
                else
                {
                    _camera = null;
                    mKitKatCameraControl = new KitKatCameraControl(this.Context, this, this.Element, m_rmData);
                    mKitKatCameraControl.BarcodePlaySound += MKitKatCameraControl_BarcodePlaySound;

                    AddView(mKitKatCameraControl.SetupUserInterface());
                }

                GenTone();
			}
			catch (System.Exception exc)
			{
				Logger.LogError("BarcodeScanViewRenderer", "       ERROR: {0}", exc.Message);

			}
		}

		private void MKitKatCameraControl_BarcodePlaySound(object sender, int e)
		{
            PlaySound();

        }

        /// <summary>
        /// The Camera2 view fills the whole renderer. The legacy view is measured 300 pixels
        /// narrower and laid out with 150-pixel margins: a 1080-wide renderer gives an exact width
        /// spec of 780 and a layout from x 150 to 930.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			base.OnLayout(changed, l, t, r, b);

            int thisWidth = Android.Views.View.MeasureSpec.MakeMeasureSpec(r - l-300, MeasureSpecMode.Exactly);
            int thisHeight = Android.Views.View.MeasureSpec.MakeMeasureSpec(b - t, MeasureSpecMode.Exactly);

            if (mKitKatCameraControl == null)
            {
                if (_camera != null)
                {
                    _camera.Measure(r - l, b - t);
                    _camera.Layout(r - l, b - t);
                }
            }
            else if ((_camera == null) && (mKitKatCameraControl != null))
            {
                mKitKatCameraControl.Measure(thisWidth, thisHeight);
                mKitKatCameraControl.Layout(150, 0, r - l - 150, b - t);
            }

        }


        /// <summary>
        /// Frame updates go only to CameraDroid, whose handler does nothing.
        /// </summary>
        public void OnSurfaceTextureUpdated(Android.Graphics.SurfaceTexture surface)
        {
            if (mKitKatCameraControl == null)
            {
                if (_camera != null)
                {
                    _camera.SurfaceTextureNowUpdated(surface);
                }
            }
         }

        public void OnSurfaceTextureAvailable(Android.Graphics.SurfaceTexture surface, int width, int height)
        {
            if (mKitKatCameraControl == null)
            {
                if (_camera != null)
                {
                    _camera.SurfaceTextureNowAvailable(surface, width, height);
                }
            }
            else if ((_camera == null) && (mKitKatCameraControl != null))
            {
                mKitKatCameraControl.OnSurfaceTextureAvailable(surface, width, height);
            }
        }

        /// <summary>
        /// Returns the legacy control's answer when that control is active. Otherwise it returns
        /// true, including when no control exists, which tells the TextureView the surface may be
        /// released.
        /// </summary>
        public bool OnSurfaceTextureDestroyed(Android.Graphics.SurfaceTexture surface)
        {
            if (mKitKatCameraControl == null)
            {
                if (_camera != null)
                {
                    _camera.SurfaceTextureNowDestroyed(surface);
                }
            }
            else if ((_camera == null) && (mKitKatCameraControl != null))
            {
                return (mKitKatCameraControl.OnSurfaceTextureDestroyed(surface));
            }

            return (true);
        }

        public void OnSurfaceTextureSizeChanged(Android.Graphics.SurfaceTexture surface, int width, int height)
        {
            if (mKitKatCameraControl == null)
            {
                if (_camera != null)
                {
                    _camera.SurfaceTextureSizeNowChanged(surface, width, height);
                }
            }
            else if ((_camera == null) && (mKitKatCameraControl != null))
            {
                mKitKatCameraControl.OnSurfaceTextureSizeChanged(surface, width, height);
            }
        }

        /// <summary>
        /// Fills sample with a 1400 Hz sine. Each step advances 2π / (8000 / 1400), about 5.71
        /// samples per cycle, so the 1200 samples hold 210 cycles. Values are scaled by 32767 and
        /// written low byte first: -1.0 becomes -32767, stored as 0x01 then 0x80.
        /// </summary>
        void GenTone()
        {
            for (int i = 0; i < numSamples; ++i)
            {
                sample[i] = System.Math.Sin(2 * System.Math.PI * i / (sampleRate / freqOfTone));
            }

            // convert to 16 bit pcm sound array
            // assumes the sample buffer is normalised.
            int idx = 0;
            foreach (var dVal in sample)
            {
                // scale to maximum amplitude
                var val = (short)(dVal * 32767);
                // in 16 bit wav PCM, first byte is the low order byte
                generatedSnd[idx++] = (byte)(val & 0x00ff);
                generatedSnd[idx++] = (byte)((val & 0xff00) >> 8);
            }
        }

        /// <summary>
        /// Releases any previous track first, so a new beep stops the old one and at most one
        /// native track is held.
        /// </summary>
        void PlaySound()
        {
            ReleaseTrack();
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.M)
            {
                // Static mode needs the whole clip up front, so the buffer size equals
                // generatedSnd and the data is written before Play.
                AudioTrack track1 = new AudioTrack.Builder().
                    SetAudioAttributes(new AudioAttributes.Builder().
                        SetUsage(AudioUsageKind.Media).
                        SetContentType(AudioContentType.Music).
                      Build()
                    ).
                    SetAudioFormat(new AudioFormat.Builder()
                        .SetEncoding(Android.Media.Encoding.Pcm16bit)
                        .SetSampleRate(sampleRate)
                        .SetChannelMask(ChannelOut.Mono)
                    .Build()
                    ).
                    SetBufferSizeInBytes(generatedSnd.Length).
                    SetTransferMode(AudioTrackMode.Static).Build();

                m_track = track1;
                track1.Write(generatedSnd, 0, generatedSnd.Length);
                track1.Play();
            }
            else
            {
                // Before Android M, the older constructor is used in streaming mode with the same
                // mono, 16-bit, 8000 Hz format.
                AudioTrack track1 = new AudioTrack(Android.Media.Stream.Music, sampleRate, ChannelOut.Mono, Android.Media.Encoding.Pcm16bit, generatedSnd.Length, AudioTrackMode.Stream);
                m_track = track1;
                track1.Write(generatedSnd, 0, generatedSnd.Length);
                track1.Play();
            }
        }
    }
}
