using System;
using Android.OS;
using Android.Print;
using GalreNix;

namespace EltaRia.Droid.Services
{
    /// <summary>
    /// Hands a finished PDF to the print service unchanged: the layout reports a document of
    /// unknown page count, and the write copies the PDF bytes to the destination as they are.
    /// </summary>
    public class PdfPrintDocumentAdapter : PrintDocumentAdapter
    {
        private readonly string m_sDocumentName;
        private readonly byte[] m_vbPdf;

        public PdfPrintDocumentAdapter(string sDocumentName, byte[] vbPdf)
        {
            m_sDocumentName = sDocumentName;
            m_vbPdf = vbPdf;
        }

        public override void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes,
            CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras)
        {
            if (cancellationSignal.IsCanceled)
            {
                callback.OnLayoutCancelled();
                return;
            }

            // The PDF is already laid out, so a change of attributes does not change the document.
            PrintDocumentInfo info = new PrintDocumentInfo.Builder(m_sDocumentName)
                .SetContentType(PrintContentType.Document)
                .Build();
            callback.OnLayoutFinished(info, oldAttributes == null);
        }

        public override void OnWrite(PageRange[] pages, ParcelFileDescriptor destination,
            CancellationSignal cancellationSignal, WriteResultCallback callback)
        {
            if (cancellationSignal.IsCanceled)
            {
                callback.OnWriteCancelled();
                return;
            }

            try
            {
                // The whole document is written whatever pages were asked for; the print service
                // picks the pages from it.
                using (Java.IO.FileOutputStream output = new Java.IO.FileOutputStream(destination.FileDescriptor))
                {
                    output.Write(m_vbPdf, 0, m_vbPdf.Length);
                }
                callback.OnWriteFinished(new PageRange[] { PageRange.AllPages });
            }
            catch (Exception ex)
            {
                Logger.LogError("PdfPrintDocumentAdapter", "OnWrite: {0}", ex.Message);
                callback.OnWriteFailed(ex.Message);
            }
        }
    }
}
