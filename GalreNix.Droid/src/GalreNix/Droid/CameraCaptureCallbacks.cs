/*
 * Camera2 callbacks used by CameraDroid. CameraCaptureListener receives both the repeating preview
 * results and the results of one-shot trigger requests. It advances the owner's mState through the
 * focus-lock and auto-exposure precapture steps and calls TakePhoto once the scene is ready. The
 * other two classes forward session-configured, configure-failed and still-capture-completed
 * notifications to Action fields that CameraDroid fills with lambdas. An Action left null is
 * simply skipped.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO.Compression;
using Android.App;
using Android.Content;
using Android.Hardware.Camera2;
using Android.Hardware.Camera2.Params;
using Android.Media;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Size = Android.Util.Size;
using Integer = Java.Lang.Integer;
using Java.IO;
using Java.Lang.Annotation;
using Java.Security;
using Java.Util.Concurrent;

namespace GalreNix.Droid
{
    public class CameraCaptureListener : CameraCaptureSession.CaptureCallback
    {
        private readonly CameraDroid owner;

        public CameraCaptureListener(CameraDroid owner)
        {
            // A null owner is refused at construction, because Process reads the owner's state on
            // every result.
            this.owner = owner ?? throw new ArgumentNullException(nameof(owner));
        }

        public override void OnCaptureCompleted(CameraCaptureSession session, CaptureRequest request, TotalCaptureResult result)
        {
            Process(result);
        }

        public override void OnCaptureProgressed(CameraCaptureSession session, CaptureRequest request, CaptureResult partialResult)
        {
            Process(partialResult);
        }

        /// <summary>
        /// Partial and final results both pass through here. In STATE_PREVIEW or
        /// STATE_PICTURE_TAKEN nothing happens, so the repeating preview drives nothing until
        /// LockFocus or RunPrecaptureSequence changes the state. mState is set to
        /// STATE_PICTURE_TAKEN before each TakePhoto call, so later results still in flight do not
        /// trigger a second photo.
        /// </summary>
        private void Process(CaptureResult result)
        {
            switch (this.owner.mState)
            {
                case CameraDroid.STATE_WAITING_LOCK:
                    {
                        var afState = (Integer)result.Get(CaptureResult.ControlAfState);
                        // No autofocus state is reported, so there is nothing to wait for and the
                        // photo is taken at once.
                        if (afState == null)
                        {
                            this.owner.mState = CameraDroid.STATE_PICTURE_TAKEN;
                            this.owner.TakePhoto();
                        }
                        else if ((((int)ControlAFState.FocusedLocked) == ((int)((Java.Lang.Number)afState).IntValue())) ||
                                (((int)ControlAFState.NotFocusedLocked) == ((int)((Java.Lang.Number)afState).IntValue())))
                        {
                            // CONTROL_AE_STATE can be null on some devices
                            var aeState = (Integer)result.Get(CaptureResult.ControlAeState);
                            // Focus has locked, sharp or not. Exposure that has converged or is
                            // unreported means ready; otherwise precapture metering starts and the
                            // state moves on. While autofocus is still scanning, neither branch
                            // matches and the next result is checked.
                            if (aeState == null || ((int)((Java.Lang.Number)aeState).IntValue()) == ((int)ControlAEState.Converged))
                            {
                                this.owner.mState = CameraDroid.STATE_PICTURE_TAKEN;
                                this.owner.TakePhoto();
                            }
                            else
                            {
                                this.owner.RunPrecaptureSequence();
                            }
                        }

                        break;
                    }
                case CameraDroid.STATE_WAITING_PRECAPTURE:
                    {
                        // CONTROL_AE_STATE can be null on some devices
                        var aeState = (Integer)result.Get(CaptureResult.ControlAeState);
                        // Waits until auto-exposure reports precapture or that flash is required,
                        // then moves on. A null state moves on immediately.
                        if (aeState == null || ((int)((Java.Lang.Number)aeState).IntValue()) == ((int)ControlAEState.Precapture) ||
                            ((int)((Java.Lang.Number)aeState).IntValue()) == ((int)ControlAEState.FlashRequired))
                        {
                            this.owner.mState = CameraDroid.STATE_WAITING_NON_PRECAPTURE;
                        }

                        break;
                    }
                case CameraDroid.STATE_WAITING_NON_PRECAPTURE:
                    {
                        // CONTROL_AE_STATE can be null on some devices
                        var aeState = (Integer)result.Get(CaptureResult.ControlAeState);

                        // Any auto-exposure state other than precapture ends the sequence with a
                        // photo.
                        if (aeState == null || (((int)((Java.Lang.Number)aeState).IntValue()) != ((int)ControlAEState.Precapture)))
                        {
                            this.owner.mState = CameraDroid.STATE_PICTURE_TAKEN;
                            this.owner.TakePhoto();
                        }

                        break;
                    }
            }
        }
    }


    public class CameraCaptureStateListener : CameraCaptureSession.StateCallback
    {
        /// <summary>
        /// StartPreview sets both actions; the configured action stores the session and starts the
        /// repeating preview.
        /// </summary>
        public Action<CameraCaptureSession> OnConfigureFailedAction;
        public Action<CameraCaptureSession> OnConfiguredAction;

        public override void OnConfigureFailed(CameraCaptureSession session)
        {
            OnConfigureFailedAction?.Invoke(session);
        }

        public override void OnConfigured(CameraCaptureSession session)
        {
            OnConfiguredAction?.Invoke(session);
        }
    }

    public class CameraCaptureStillPictureSessionCallback : CameraCaptureSession.CaptureCallback
    {
        /// <summary>
        /// TakePhoto sets this to UnlockFocus, which resumes the preview after each still capture.
        /// </summary>
        public Action<CameraCaptureSession> OnCaptureCompletedAction;

        public override void OnCaptureCompleted(CameraCaptureSession session, CaptureRequest request, TotalCaptureResult result)
        {
            OnCaptureCompletedAction?.Invoke(session); ;
        }
    }

}
