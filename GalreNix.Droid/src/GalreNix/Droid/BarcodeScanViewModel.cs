/*
 * Builds the overlay bitmap that sits over the camera preview. The overlay is a semi-opaque black
 * sheet with a fully transparent scan window, and a semi-transparent red band runs across the
 * middle of that window. SetOpenCameraDims or InitializePreviewControl must run first, because
 * they supply the window fractions and the control width. A CreateDecoderOverlayImage overload
 * then derives the window geometry into the instance fields and passes it to CreateOverlayImage or
 * CreateThickOverlayImage. Those fill a jagged ARGB pixel grid, draw the band with
 * DrawTransparentProperRedLine and convert the grid into an Android Bitmap. SetData and ToImage
 * separately encode a pixel grid as PNG bytes and decode image bytes back into a Bitmap.
 */
using System;
using System.Drawing;
using System.IO.Compression;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Hardware.Camera2;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Telecom;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Point = System.Drawing.Point;

namespace GalreNix.Droid
{
    /// <summary>
    /// Every CreateDecoderOverlayImage overload rewrites the same geometry fields, so the values
    /// read afterwards describe only the most recent call.
    /// </summary>
    public class BarcodeScanViewModel
    {
        /// <summary>
        /// Fractions of the preview width and height taken by the transparent window.
        /// InitializePreviewControl sets both to the percent fields divided by 100, so 80.0 becomes
        /// 0.8. Until then they are 0, which gives a zero-sized window.
        /// </summary>
        public double shadowBoxHorizontalPercent;
        public double shadowBoxVerticalPercent;
        /// <summary>
        /// Extra pixels added to the overlay width and height. With 0, the overlay is exactly the
        /// control width by the preview height.
        /// </summary>
        private static readonly int OVERLAY_X_OFFSET = 0;
        private static readonly int OVERLAY_Y_OFFSET = 0;

        /// <summary>
        /// Window size in percent. Only InitializePreviewControl reads these, so a change takes
        /// effect on its next call.
        /// </summary>
        private double OVERLAY_X_PERCENT = 80.0;
        private double OVERLAY_Y_PERCENT = 80.0;

        /// <summary>
        /// Window rectangle in overlay pixels. shadowLeft includes the side margin
        /// previewControlAddX; shadowTop does not, because no vertical margin is added.
        /// </summary>
        private int shadowLeft;
        private int shadowTop;
        private int shadowWidth;
        private int shadowHeight;

        /// <summary>
        /// Left edge of the window measured in preview pixels without the side margin, that is,
        /// shadowLeft minus previewControlAddX.
        /// </summary>
        private int cropLeft;

        /// <summary>
        /// Width of the strip on each side when the control is wider than the preview: half the
        /// difference, truncated. A control of 800 with a preview of 640 gives 80, equal widths
        /// give 0, and a control width of 0 makes it negative.
        /// </summary>
        private int previewControlAddX;

        /// <summary>
        /// Size of the on-screen control. SetOpenCameraDims copies the camera size here, so on that
        /// path the side margin is 0.
        /// </summary>
        private double previewControlWidth;
        private double previewControlHeight;

        private int previewBitmapPixelWidth;
        private int previewBitmapPixelHeight;

        private string errorText;

        /// <summary>
        /// Camera frame size stored by SetOpenCameraDims and read by the parameterless
        /// CreateDecoderOverlayImage.
        /// </summary>
        private int _openCameraWidth;
        private int _openCameraHeight;

        public BarcodeScanViewModel()
        {
            this.previewControlWidth = 0.0;
            this.previewControlHeight = 0.0;

            this.previewBitmapPixelWidth = 0;
            this.previewBitmapPixelHeight = 0;

            this.OVERLAY_X_PERCENT = 80.0;
            this.OVERLAY_Y_PERCENT = 80.0;

            this.errorText = "";

            this._openCameraWidth = 0;
            this._openCameraHeight = 0;
        }

        /// <summary>
        /// Fills an axis-aligned block of bitmapPixels with alpha-125 red, replacing the existing
        /// pixels rather than blending with them. Columns run from origin.X + 1 to endpoint.X - 1.
        /// Rows span origin.Y up to but not including endpoint.Y, and that span moves up one row
        /// when both Y values are positive. No bounds check is made, so an index outside the grid
        /// throws, and the calling overlay builder then logs the error and returns null.
        /// </summary>
        public void DrawTransparentProperRedLine(Point origin, Point endpoint, ref int[][] bitmapPixels)
        {
            double position_y = origin.Y;
            byte[] color_values = new byte[4];
            int color_argb = 0;

            Point top_point = new Point(endpoint.X, endpoint.Y);
            Point bottom_point = new Point(origin.X, origin.Y);

            color_values[0] = (byte)255;
            color_values[1] = (byte)0;
            color_values[2] = (byte)0;
            color_values[3] = (byte)125;
            // Color.Argb takes alpha first, so the array order R, G, B, A is rearranged here. The
            // result is full red at alpha 125 of 255.
            color_argb = (int)Android.Graphics.Color.Argb((int)color_values[3], (int)color_values[0], (int)color_values[1], (int)color_values[2]);

            // With origin.Y 238 and endpoint.Y 242 from the thick overlay, the filled rows become
            // 237 to 240, four rows. With 239 and 241 from the thin overlay, they become rows 238
            // and 239.
            if ((origin.Y > 0) && (endpoint.Y > 0))
            {
                top_point.Y = top_point.Y - 1;
                bottom_point.Y = bottom_point.Y - 1;
            }

            // Starting one column right of origin.X and stopping before endpoint.X keeps the band
            // on exactly the columns the overlay left transparent. The window's edge columns stay
            // dark.
            for (double position_x = origin.X + 1.0; position_x < endpoint.X; position_x++)
            {
                position_y = bottom_point.Y;

                while (position_y < top_point.Y)
                {
                    bitmapPixels[(int)position_y][(int)position_x] = color_argb;
                    position_y = position_y + 1.0;
                }
            }

            return;
        }

        /// <summary>
        /// Encodes a row-major grid of packed ARGB ints as an 8-bit RGBA, non-interlaced PNG and
        /// hands the bytes back through raw. rows must hold height arrays of at least width entries
        /// each. The buffer allocated first, width * 4 * height bytes, is given to the writer as
        /// its output target. raw is finally replaced by whatever png_get_io_ptr_data returns.
        /// </summary>
        public void SetData(int width, int height, int[][] rows, ref byte[] raw)
        {
            UWPPNGLib.png_struct png_ptr = UWPPNGLib.png_struct.png_create_write_struct();

            raw = new byte[width * 4 * height];

            png_ptr.png_init_io(raw);

            png_ptr.png_set_IHDR((uint)width, (uint)height, 8, UWPPNGLib.PNG_COLOR_TYPE.RGB_ALPHA, UWPPNGLib.PNG_INTERLACE.PNG_INTERLACE_NONE, UWPPNGLib.PNG_COMPRESSION_TYPE.PNG_COMPRESSION_TYPE_DEFAULT, UWPPNGLib.PNG_FILTER_TYPE.PNG_FILTER_TYPE_BASE);

            // The header is written before any row, and png_write_end after the last row.
            png_ptr.png_write_info();

            for (int row_index = 0; row_index < height; row_index++)
            {
                int col_index = 0;
                int byte_index = 0;
                // A fresh buffer per row, four bytes per pixel, so a width of 3 gives 12 bytes.
                byte[] byte_row = new byte[width * 4];

                byte_index = 0;
                for (col_index = 0; col_index < width; col_index++)
                {
                    // Channels are taken from the packed ARGB int by shifting, so the bytes are
                    // written in the R, G, B, A order the PNG header declares.
                    int current = rows[row_index][col_index];
                    // Example: 0x80FF0000 (alpha 128, red 255) produces the bytes 255, 0, 0, 128.
                    byte_row[byte_index++] = (byte)((current >> 16) & 0xFF);
                    byte_row[byte_index++] = (byte)((current >> 8) & 0xFF);
                    byte_row[byte_index++] = (byte)(current & 0xFF);
                    byte_row[byte_index++] = (byte)((current >> 24) & 0xFF);
                }

                png_ptr.png_write_row(byte_row);
            }

            png_ptr.png_write_end();
            raw = png_ptr.png_get_io_ptr_data();

            return;
        }

        /// <summary>
        /// Decodes any image format BitmapFactory understands, such as the PNG bytes from SetData.
        /// BitmapFactory returns null when the bytes cannot be decoded.
        /// </summary>
        public Android.Graphics.Bitmap ToImage(byte[] array)
        {
            return Android.Graphics.BitmapFactory.DecodeByteArray(array, 0, array.Length);
        }

        /// <summary>
        /// Builds the thick-band overlay from the camera size stored by SetOpenCameraDims. Example
        /// with a 640 x 480 camera and fractions of 0.8: margin 0, window 512 x 384 at (64, 48),
        /// cropLeft 64, overlay 640 x 480. If the overlay width is not positive, it returns null
        /// with an empty error text. Exceptions caught here are kept for GetErrorText.
        /// </summary>
        public Android.Graphics.Bitmap CreateDecoderOverlayImage()
        {
            // Cleared first so GetErrorText reports only the outcome of this call.
            this.errorText = "";

            try
            {
                this.previewBitmapPixelWidth = this._openCameraWidth;
                this.previewBitmapPixelHeight = this._openCameraHeight;

                this.previewControlAddX = (int)((this.previewControlWidth - _openCameraWidth) / 2.0);

                this.shadowWidth = (int)(_openCameraWidth * this.shadowBoxHorizontalPercent);
                this.shadowHeight = (int)(_openCameraHeight * this.shadowBoxVerticalPercent);

                // Integer halving drops remainders on odd sizes. For example, width 641 with
                // window 512 gives 320 - 256 = 64.
                this.shadowLeft = (_openCameraWidth / 2) - (this.shadowWidth / 2) + this.previewControlAddX;
                this.shadowTop = (_openCameraHeight / 2) - (this.shadowHeight / 2);

                this.cropLeft = (_openCameraWidth / 2) - (this.shadowWidth / 2);

                // A preview of 640 with the control width left at 0 gives a margin of -320 and an
                // overlay width of 0, so null is returned without building anything.
                if (_openCameraWidth + (2 * this.previewControlAddX) + OVERLAY_X_OFFSET > 0)
                {
                    Android.Graphics.Bitmap overlayImage = this.CreateThickOverlayImage(_openCameraWidth + (2 * this.previewControlAddX) + OVERLAY_X_OFFSET, _openCameraHeight + OVERLAY_Y_OFFSET, shadowLeft, shadowTop, shadowWidth, shadowHeight);

                    return overlayImage;
                }
                return null;
            }
            catch (System.Exception exc)
            {
                this.errorText = exc.Message;
            }

            return null;
        }

        /// <summary>
        /// Uses the same geometry as the parameterless overload but takes explicit preview sizes
        /// and draws the thinner band from CreateOverlayImage. Example: a 640 x 480 preview in an
        /// 800-wide control gives margin 80, overlay 800 x 480, a 512 x 384 window at (144, 48) and
        /// cropLeft 64.
        /// </summary>
        public Android.Graphics.Bitmap CreateDecoderOverlayImage(int previewWidth, int previewHeight)
        {
            this.errorText = "";

            try
            {
                this.previewBitmapPixelWidth = previewWidth;
                this.previewBitmapPixelHeight = previewHeight;

                this.previewControlAddX = (int)((this.previewControlWidth - previewWidth) / 2.0);

                this.shadowWidth = (int)(previewWidth * this.shadowBoxHorizontalPercent);
                this.shadowHeight = (int)(previewHeight * this.shadowBoxVerticalPercent);

                this.shadowLeft = (previewWidth / 2) - (this.shadowWidth / 2) + this.previewControlAddX;
                this.shadowTop = (previewHeight / 2) - (this.shadowHeight / 2);

                this.cropLeft = (previewWidth / 2) - (this.shadowWidth / 2);

                if (previewWidth + (2 * this.previewControlAddX) + OVERLAY_X_OFFSET > 0)
                {
                    Android.Graphics.Bitmap overlayImage = this.CreateOverlayImage(previewWidth + (2 * this.previewControlAddX) + OVERLAY_X_OFFSET, previewHeight + OVERLAY_Y_OFFSET, shadowLeft, shadowTop, shadowWidth, shadowHeight);

                    return overlayImage;
                }
                return null;
            }
            catch (System.Exception exc)
            {
                this.errorText = exc.Message;
            }

            return null;
        }

        /// <summary>
        /// Takes the preview size from an existing Bitmap, which is only measured and never drawn
        /// into. A null bitmap throws inside the try, so its message is stored and null is
        /// returned.
        /// </summary>
        public Android.Graphics.Bitmap CreateDecoderOverlayImage(Android.Graphics.Bitmap previewBitmap)
        {
            this.errorText = "";

            try
            {
                this.previewBitmapPixelWidth = previewBitmap.Width;
                this.previewBitmapPixelHeight = previewBitmap.Height;

                this.previewControlAddX = (int)((this.previewControlWidth - previewBitmap.Width) / 2.0);

                this.shadowWidth = (int)(previewBitmap.Width * this.shadowBoxHorizontalPercent);
                this.shadowHeight = (int)(previewBitmap.Height * this.shadowBoxVerticalPercent);

                this.shadowLeft = (previewBitmap.Width / 2) - (this.shadowWidth / 2) + this.previewControlAddX;
                this.shadowTop = (previewBitmap.Height / 2) - (this.shadowHeight / 2);

                this.cropLeft = (previewBitmap.Width / 2) - (this.shadowWidth / 2);

                if (previewBitmap.Width + (2 * this.previewControlAddX) + OVERLAY_X_OFFSET > 0)
                {
                    Android.Graphics.Bitmap overlayImage = this.CreateOverlayImage(previewBitmap.Width + (2 * this.previewControlAddX) + OVERLAY_X_OFFSET, previewBitmap.Height + OVERLAY_Y_OFFSET, shadowLeft, shadowTop, shadowWidth, shadowHeight);

                    return overlayImage;
                }
                return null;
            }
            catch (System.Exception exc)
            {
                this.errorText = exc.Message;
            }

            return null;
        }

        /// <summary>
        /// Paints the full overlay. Every pixel strictly inside the window rectangle is fully
        /// transparent; every other pixel is black at alpha 125. A two-row red band is then drawn
        /// across the window's middle. The window bounds are exclusive: with shadowPosX 64 and
        /// width 512, only columns 65 to 575 are clear, and columns 64 and 576 stay dark. Anything
        /// thrown inside the try is logged and gives null.
        /// </summary>
        public Android.Graphics.Bitmap CreateOverlayImage(int overlayWidth, int overlayHeight, int shadowPosX, int shadowPosY, int shadowWidth, int shadowHeight)
        {
            int[] bitmapPixels = null;
            // Allocated before the try, so a negative overlayHeight throws to the caller, whose
            // own catch records the message. Each row is a separate array so
            // DrawTransparentProperRedLine can index pixels as [y][x].
            int[][] bitmap = new int[overlayHeight][];

            try
            {
                int buffer_row = 0;
                int buffer_col = 0;

                int shadowRight = 0;
                int shadowBottom = 0;

                int lineBob = 0;

                int line_thickness = 1;         // make odd numbers
                // Half the thickness plus one. With thickness 1 this is 1, so the band covers the
                // two rows just above the window's middle row.
                int line_heigth_ndx = (line_thickness / 2) + 1;
                int color_argb = 0;
                byte[] color_values = new byte[4];

                int color_argb2 = 0;
                byte[] color_values2 = new byte[4];

                shadowRight = shadowPosX + shadowWidth;
                shadowBottom = shadowPosY + shadowHeight;

                lineBob = (shadowHeight) / 2;

                // Traced with window top 48 and height 384: the middle row is 240, origin.Y is 239
                // and endpoint.Y is 241. DrawTransparentProperRedLine turns these into rows 238
                // and 239.
                Point origin = new Point(shadowPosX, shadowPosY + (shadowHeight / 2) - line_heigth_ndx);
                Point endpoint = new Point(shadowRight, shadowPosY + (shadowHeight / 2) + line_thickness);

                color_values[0] = (byte)0;
                color_values[1] = (byte)0;
                color_values[2] = (byte)0;
                color_values[3] = (byte)125;
                // The dark veil outside the window: black at alpha 125.
                color_argb = (int)Android.Graphics.Color.Argb((int)color_values[3], (int)color_values[0], (int)color_values[1], (int)color_values[2]);

                color_values2[0] = (byte)0;
                color_values2[1] = (byte)0;
                color_values2[2] = (byte)0;
                color_values2[3] = (byte)0;
                // Alpha 0, so the camera preview shows through the window.
                color_argb2 = (int)Android.Graphics.Color.Argb((int)color_values2[3], (int)color_values2[0], (int)color_values2[1], (int)color_values2[2]);

                buffer_row = 0;
                while (buffer_row < overlayHeight)
                {
                    bitmap[buffer_row] = new int[overlayWidth];
                    int buffer_col2 = 0;

                    buffer_col2 = 0;
                    while (buffer_col2 < overlayWidth)
                    {
                        // Both comparisons are strict, so the window's top and bottom rows and its
                        // left and right columns get the dark color.
                        if (buffer_row > shadowPosY && buffer_row < shadowBottom)
                        {
                            if (buffer_col2 > shadowPosX && buffer_col2 < shadowRight)
                            {
                                bitmap[buffer_row][buffer_col2] = color_argb2;
                            }
                            else
                            {
                                bitmap[buffer_row][buffer_col2] = color_argb;
                            }
                        }
                        else
                        {
                            bitmap[buffer_row][buffer_col2] = color_argb;
                        }

                        buffer_col2 = buffer_col2 + 1;
                    }


                    buffer_row = buffer_row + 1;

                }

                // Drawn after the fill, so the band overwrites the transparent pixels it crosses.
                this.DrawTransparentProperRedLine(origin, endpoint, ref bitmap);

                // Flattened row by row because Bitmap.CreateBitmap reads one int array with a
                // stride equal to the width. The index is row * overlayWidth + column.
                bitmapPixels = new int[overlayWidth * overlayHeight];

                int bitmapPixels_ndx = 0;
                buffer_row = 0;
                buffer_col = 0;
                while (buffer_row < overlayHeight)
                {
                    buffer_col = 0;
                    while (buffer_col < overlayWidth)
                    {
                        bitmapPixels[bitmapPixels_ndx] = bitmap[buffer_row][buffer_col];
                        bitmapPixels_ndx = bitmapPixels_ndx + 1;

                        buffer_col = buffer_col + 1;
                    }

                    buffer_row = buffer_row + 1;
                }

                buffer_row = 0;
                while (buffer_row < overlayHeight)
                {
                    bitmap[buffer_row] = null;
                    buffer_row = buffer_row + 1;
                }
                bitmap = null;
                // Argb8888 keeps the per-pixel alpha that the transparent window depends on.
                Android.Graphics.Bitmap takenImage = Android.Graphics.Bitmap.CreateBitmap(bitmapPixels, overlayWidth, overlayHeight, Android.Graphics.Bitmap.Config.Argb8888);
                bitmapPixels = null;

                return takenImage;
            }
            catch (System.Exception exc)
            {
                // The partial row arrays are dropped and the error is logged. The method then
                // falls through to return null.
                if (bitmap != null)
                {
                    int buffer_row = 0;
                    buffer_row = 0;
                    while (buffer_row < overlayHeight)
                    {
                        bitmap[buffer_row] = null;
                        buffer_row = buffer_row + 1;
                    }
                    bitmap = null;
                }
                bitmapPixels = null;
                Logger.LogError("BarcodeScanViewModel", "CreateOverlayImage ERROR: {0}", exc.Message);
            }

            if (bitmap != null)
            {
                int buffer_row = 0;
                buffer_row = 0;
                while (buffer_row < overlayHeight)
                {
                    bitmap[buffer_row] = null;
                    buffer_row = buffer_row + 1;
                }
                bitmap = null;
            }
            bitmapPixels = null;
            return null;
        }

        /// <summary>
        /// Paints the same overlay as CreateOverlayImage, except that line_thickness is 2, which
        /// gives a four-row band. With window top 48 and height 384, origin.Y 238 and endpoint.Y
        /// 242 become rows 237 to 240. Errors are logged under the same message text as
        /// CreateOverlayImage.
        /// </summary>
        public Android.Graphics.Bitmap CreateThickOverlayImage(int overlayWidth, int overlayHeight, int shadowPosX, int shadowPosY, int shadowWidth, int shadowHeight)
        {
            int[] bitmapPixels = null;
            int[][] bitmap = new int[overlayHeight][];

            try
            {
                int buffer_row = 0;
                int buffer_col = 0;

                int shadowRight = 0;
                int shadowBottom = 0;

                int lineBob = 0;

                // Even thickness makes line_heigth_ndx 2, so the band starts one row higher than
                // in the thin overlay and ends one row lower.
                int line_thickness = 2;
                int line_heigth_ndx = (line_thickness / 2) + 1;
                int color_argb = 0;
                byte[] color_values = new byte[4];

                int color_argb2 = 0;
                byte[] color_values2 = new byte[4];

                shadowRight = shadowPosX + shadowWidth;
                shadowBottom = shadowPosY + shadowHeight;

                lineBob = (shadowHeight) / 2;

                Point origin = new Point(shadowPosX, shadowPosY + (shadowHeight / 2) - line_heigth_ndx);
                Point endpoint = new Point(shadowRight, shadowPosY + (shadowHeight / 2) + line_thickness);

                color_values[0] = (byte)0;
                color_values[1] = (byte)0;
                color_values[2] = (byte)0;
                color_values[3] = (byte)125;
                color_argb = (int)Android.Graphics.Color.Argb((int)color_values[3],(int)color_values[0], (int)color_values[1], (int)color_values[2]);

                color_values2[0] = (byte)0;
                color_values2[1] = (byte)0;
                color_values2[2] = (byte)0;
                color_values2[3] = (byte)0;
                color_argb2 = (int)Android.Graphics.Color.Argb((int)color_values2[3], (int)color_values2[0], (int)color_values2[1], (int)color_values2[2]);

                buffer_row = 0;
                while (buffer_row < overlayHeight)
                {
                    bitmap[buffer_row] = new int[overlayWidth];
                    int buffer_col2 = 0;

                    buffer_col2 = 0;
                    while (buffer_col2 < overlayWidth)
                    {
                        if (buffer_row > shadowPosY && buffer_row < shadowBottom)
                        {
                            if (buffer_col2 > shadowPosX && buffer_col2 < shadowRight)
                            {
                                bitmap[buffer_row][buffer_col2] = color_argb2;
                            }
                            else
                            {
                                bitmap[buffer_row][buffer_col2] = color_argb;
                            }
                        }
                        else
                        {
                            bitmap[buffer_row][buffer_col2] = color_argb;
                        }

                        buffer_col2 = buffer_col2 + 1;
                    }


                    buffer_row = buffer_row + 1;

                }

                this.DrawTransparentProperRedLine(origin, endpoint, ref bitmap);

                bitmapPixels = new int[overlayWidth * overlayHeight];

                int bitmapPixels_ndx = 0;
                buffer_row = 0;
                buffer_col = 0;
                while (buffer_row < overlayHeight)
                {
                    buffer_col = 0;
                    while (buffer_col < overlayWidth)
                    {
                        bitmapPixels[bitmapPixels_ndx] = bitmap[buffer_row][buffer_col];
                        bitmapPixels_ndx = bitmapPixels_ndx + 1;

                        buffer_col = buffer_col + 1;
                    }

                    buffer_row = buffer_row + 1;
                }

                buffer_row = 0;
                while (buffer_row < overlayHeight)
                {
                    bitmap[buffer_row] = null;
                    buffer_row = buffer_row + 1;
                }
                bitmap = null;
                Android.Graphics.Bitmap takenImage = Android.Graphics.Bitmap.CreateBitmap(bitmapPixels, overlayWidth, overlayHeight, Android.Graphics.Bitmap.Config.Argb8888);
                bitmapPixels = null;

                return takenImage;
            }
            catch (System.Exception exc)
            {
                if (bitmap != null)
                {
                    int buffer_row = 0;
                    buffer_row = 0;
                    while (buffer_row < overlayHeight)
                    {
                        bitmap[buffer_row] = null;
                        buffer_row = buffer_row + 1;
                    }
                    bitmap = null;
                }
                bitmapPixels = null;
                Logger.LogError("BarcodeScanViewModel", "CreateOverlayImage ERROR: {0}", exc.Message);
            }

            if (bitmap != null)
            {
                int buffer_row = 0;
                buffer_row = 0;
                while (buffer_row < overlayHeight)
                {
                    bitmap[buffer_row] = null;
                    buffer_row = buffer_row + 1;
                }
                bitmap = null;
            }
            bitmapPixels = null;
            return null;
        }

        /// <summary>
        /// Stores the camera frame size and passes the same values on as the control size, which
        /// gives the parameterless overlay a side margin of zero. Without this call the stored size
        /// stays 0, and CreateDecoderOverlayImage() returns null.
        /// </summary>
        public void SetOpenCameraDims(int nCamWidth, int nCamHeight)
        {
            this._openCameraWidth = nCamWidth;
            this._openCameraHeight = nCamHeight;

            this.InitializePreviewControl(nCamWidth, nCamHeight);

            return;
        }

        /// <summary>
        /// Converts the percent settings to fractions and records the control size unrounded.
        /// Truncation to whole pixels happens only when an overlay is built.
        /// </summary>
        public void InitializePreviewControl(double dbWidth, double dbHeight)
        {
            this.shadowBoxHorizontalPercent = this.OVERLAY_X_PERCENT / 100.0;
            this.shadowBoxVerticalPercent = this.OVERLAY_Y_PERCENT / 100.0;

            this.previewControlWidth = dbWidth;
            this.previewControlHeight = dbHeight;

            return;
        }

        public void OnWindowLoaded()
        {
            return;
        }

        /// <summary>
        /// Message of the exception caught by the last CreateDecoderOverlayImage call. It is empty
        /// when that call succeeded or returned null because the width was not positive.
        /// </summary>
        public string GetErrorText()
        {
            return this.errorText;
        }
    }

}
