/*
 * Lists the device's cameras by lens facing through the Android CameraManager, and turns an image
 * file into a half-size Base64 PNG string or deletes it. Both listing methods walk the same camera
 * ids under the same checks, and each starts with a blank entry. As a result, position i in the
 * name list matches position i in the lens-facing digit list. Errors from the camera service and
 * from image decoding are logged, and the caller gets a partial or empty result instead of an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Android.Content;
using Android.Graphics;

using Android.Views;

using Android.Widget;
using Android.OS;
using Java.Util;

using Android.App;
using GalreNix;

using Xamarin.Forms;

using System.Threading.Tasks;
using Java.Lang;
using Android.Provider;

using Java.Security;
using Android.Hardware.Camera2;


namespace GalreNix.Droid
{
    public class Droid_CameraListings : ICameraListings
    {
        public List<string> GetCameraNameList(object AndroidContext)
        {
            List<string> listCams = new List<string>();

            // The blank first entry takes index 0, so the first listed camera sits at index 1 in
            // both lists.
            listCams.Add("   ");


            if(AndroidContext != null)
            {
                // The object is taken as an Activity to reach the camera system service.
                Activity droidContext = AndroidContext as Activity;
                CameraManager manager = droidContext.GetSystemService(Context.CameraService) as CameraManager;

                try
                {
                    // The id list is fetched again on every pass. A camera whose facing value is
                    // null, or anything other than 0, 1 or 2, adds no entry.
                    for (int i = 0; i < manager.GetCameraIdList().Length; i++)
                    {
                        string sCameraId = manager.GetCameraIdList()[i];

                        CameraCharacteristics camCharacteristics = manager.GetCameraCharacteristics(sCameraId);
                        Integer lensAttributes = (Integer)camCharacteristics.Get(CameraCharacteristics.LensFacing); ;

                        if (lensAttributes != null)
                        {
                            if (lensAttributes == Integer.ValueOf(0))
                            {
                                listCams.Add("Front Facing Camera");
                            }

                            if (lensAttributes == Integer.ValueOf(1))
                            {
                                listCams.Add("Back Facing Camera");
                            }

                            if (lensAttributes == Integer.ValueOf(2))
                            {
                                listCams.Add("External Camera");
                            }
                        }
                    }
                }
                catch (CameraAccessException e)
                {
                    // A failure part-way keeps the entries already added, so the caller gets a
                    // shorter list rather than an exception.
                    Logger.LogError("Droid_CameraListings", "Camera Access Error: {0}", e.Message);
                }
                catch (NullPointerException e)
                {
                    Logger.LogError("Droid_CameraListings", "Camera Null Pointer Error: {0}", e.Message);
                }

            }

            return listCams;
        }

        /// <summary>
        /// Mirrors GetCameraNameList but adds the lens-facing value as a digit string instead of a
        /// label, not the camera id. For cameras reporting back then front facing, the result is
        /// blank, "1", "0", matching blank, Back Facing Camera, Front Facing Camera.
        /// </summary>
        public List<string> GetCameraUsbIdList(object AndroidContext)
        {
            List<string> listCams = new List<string>();

            listCams.Add("   ");


            if (AndroidContext != null)
            {
                Activity droidContext = AndroidContext as Activity;
                CameraManager manager = droidContext.GetSystemService(Context.CameraService) as CameraManager;

                try
                {
                    for (int i = 0; i < manager.GetCameraIdList().Length; i++)
                    {
                        string sCameraId = manager.GetCameraIdList()[i];

                        CameraCharacteristics camCharacteristics = manager.GetCameraCharacteristics(sCameraId);
                        Integer lensAttributes = (Integer)camCharacteristics.Get(CameraCharacteristics.LensFacing); ;

                        if (lensAttributes != null)
                        {
                            if (lensAttributes == Integer.ValueOf(0))
                            {
                                listCams.Add("0");
                            }

                            if (lensAttributes == Integer.ValueOf(1))
                            {
                                listCams.Add("1");
                            }

                            if (lensAttributes == Integer.ValueOf(2))
                            {
                                listCams.Add("2");
                            }
                        }
                    }
                }
                catch (CameraAccessException e)
                {
                    Logger.LogError("Droid_CameraListings", "Camera Access Error: {0}", e.Message);
                }
                catch (NullPointerException e)
                {
                    Logger.LogError("Droid_CameraListings", "Camera Null Pointer Error: {0}", e.Message);
                }

            }

            return listCams;


        }

        /// <summary>
        /// Decodes the file, scales it to half width and height, encodes it as PNG and returns the
        /// bytes as Base64. Any exception is logged and the empty string is returned.
        /// </summary>
        public string Base64FromImageFile(string sFileFullPath)
        {
            string sBase64 = "";


            try
            {
                using (FileStream fs = File.Open(sFileFullPath, FileMode.Open, FileAccess.Read))
                {
                    Bitmap imageFileBM = BitmapFactory.DecodeStream(fs);

                    using (MemoryStream ms = new MemoryStream())
                    {
                        // Integer division halves each side, so a 4001 by 3000 image becomes 2000
                        // by 1500; filtering is off.
                        Bitmap reducedImageFileBM = Bitmap.CreateScaledBitmap(imageFileBM, imageFileBM.Width / 2, imageFileBM.Height / 2, false);
                        // PNG is lossless, so the quality argument of 0 does not lower image
                        // quality.
                        reducedImageFileBM.Compress(Bitmap.CompressFormat.Png, 0, ms);

                        var bytes = ms.ToArray();
                        sBase64 = System.Convert.ToBase64String(bytes);
                    }
                }
            }
            catch(System.Exception desEx)
            {
                Logger.LogError("Droid_CameraListings", "Base64 From Image File Error: {0}", desEx.Message);
            }

            return sBase64;

        }

        public Task<string> Base64FromImageFileAsync(string sFileFullPath)
        {

            return null;
        }

        /// <summary>
        /// Clears file attributes such as read-only before deleting, then waits 10 ms whether or
        /// not the file existed. A missing file is not an error.
        /// </summary>
        public async Task DeleteImageFileAsync(string sFileFullPath)
        {

            if (File.Exists(sFileFullPath))
            {
                File.SetAttributes(sFileFullPath, FileAttributes.Normal);
                Logger.LogInfo("Droid_CameraListings", "DeleteImageFileAsync File: {0} Exists, D E L E T I N G", sFileFullPath);

                File.Delete(sFileFullPath);
            }


            await Task.Delay(10); 
        }

        public Task<Stream> GetImageFileStream()
        {
            return null;
        }

    }
}
