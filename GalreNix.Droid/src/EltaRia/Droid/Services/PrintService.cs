using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Print;
using AndroidX.Print;
using GalreNix;

namespace EltaRia.Droid.Services
{
    /// <summary>
    /// Prints through Android's print framework: an image through PrintHelper, a PDF through the
    /// PrintManager with PdfPrintDocumentAdapter. Both hand the job to the system print service,
    /// which lets the user pick the printer, so true means the job was handed over, not printed.
    /// </summary>
    public class PrintService : IPrint
    {
        private const string TAG = "PrintService";
        private const string IMAGE_JOB_NAME = "GalreNix Image";
        private const string PDF_JOB_NAME = "GalreNix Document";

        /// <summary>
        /// False for a null or undecodable stream, or when the device cannot print.
        /// </summary>
        public bool PrintImage(Stream img)
        {
            try
            {
                Activity activity = Xamarin.Forms.Forms.Context as Activity;
                if (img == null || activity == null || !PrintHelper.SystemSupportsPrint())
                {
                    return false;
                }

                Bitmap bitmap = BitmapFactory.DecodeStream(img);
                if (bitmap == null)
                {
                    Logger.LogError(TAG, "PrintImage: the stream is not an image.");
                    return false;
                }

                // The image is scaled to fit the page without cropping.
                PrintHelper printHelper = new PrintHelper(activity);
                printHelper.ScaleMode = PrintHelper.ScaleModeFit;
                printHelper.PrintBitmap(IMAGE_JOB_NAME, bitmap);
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError(TAG, "PrintImage: {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The stream is read in full first, because the print service asks for the document later,
        /// after the caller may have closed the stream. False for a null or empty stream.
        /// </summary>
        public bool PrintPdfFile(Stream file)
        {
            try
            {
                Activity activity = Xamarin.Forms.Forms.Context as Activity;
                if (file == null || activity == null)
                {
                    return false;
                }

                byte[] pdfBytes;
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    file.CopyTo(memoryStream);
                    pdfBytes = memoryStream.ToArray();
                }
                if (pdfBytes.Length == 0)
                {
                    Logger.LogError(TAG, "PrintPdfFile: the PDF stream is empty.");
                    return false;
                }

                // The print manager must come from the activity; printing cannot start from the
                // application context.
                PrintManager printManager = activity.GetSystemService(Context.PrintService) as PrintManager;
                if (printManager == null)
                {
                    return false;
                }

                PrintJob printJob = printManager.Print(PDF_JOB_NAME, new PdfPrintDocumentAdapter(PDF_JOB_NAME, pdfBytes), null);
                return printJob != null;
            }
            catch (Exception ex)
            {
                Logger.LogError(TAG, "PrintPdfFile: {0}", ex.Message);
                return false;
            }
        }
    }
}
