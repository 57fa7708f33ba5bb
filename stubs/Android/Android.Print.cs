// Stand-in for Mono.Android's Android.Print (no device): a print job is handed to the system print spooler,
// whose print screen starts the document adapter, lays the document out and writes it to the job's spool file
// (the preview). No print service offers a printer on the stand-in device, so every job stays in the created state.
using System;
using System.IO;
using System.Threading;
using Android.Content;
using Android.OS;

namespace Android.Print
{
    public sealed class PrintManager : Java.Lang.Object
    {
        static int mg_nLastJobId;
        readonly Context m_context;

        internal PrintManager(Context context) { m_context = context; }

        // The spooler's folder of the stand-in device: $ANDROID_PRINT_SPOOLER, or a folder under the temp directory.
        internal static string SpoolerRoot =>
            System.Environment.GetEnvironmentVariable("ANDROID_PRINT_SPOOLER")
            ?? Path.Combine(Path.GetTempPath(), "android-print-spooler");

        /// <summary>
        /// Creates the job and returns it at once; the spooler then calls the adapter on the main thread, as the
        /// system print screen does: OnStart, OnLayout, and OnWrite into the spool file once a layout is finished.
        /// </summary>
        public PrintJob Print(string printJobName, PrintDocumentAdapter documentAdapter, PrintAttributes attributes)
        {
            if (!(m_context is App.Activity))
                throw new Java.Lang.IllegalStateException("Can print only from an activity");

            int nJobId = Interlocked.Increment(ref mg_nLastJobId);
            var job = new PrintJob(Path.Combine(SpoolerRoot, "print_job_" + nJobId));
            new Handler(Looper.MainLooper).Post(() => Spool(job, documentAdapter, attributes ?? new PrintAttributes()));
            return job;
        }

        static void Spool(PrintJob job, PrintDocumentAdapter adapter, PrintAttributes attributes)
        {
            adapter.OnStart();
            var layout = new SpoolerLayoutResult();
            adapter.OnLayout(null, attributes, new CancellationSignal(), layout, new Bundle());
            if (layout.Info == null)
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(job.SpoolFile));
            // The spool file shows only once it is whole: it is written under another name, then renamed.
            string sPartFile = job.SpoolFile + ".part";
            using (var destination = new ParcelFileDescriptor(sPartFile))
                adapter.OnWrite(new[] { PageRange.AllPages }, destination, new CancellationSignal(), new SpoolerWriteResult());
            File.Delete(job.SpoolFile);
            File.Move(sPartFile, job.SpoolFile);
        }

        sealed class SpoolerLayoutResult : PrintDocumentAdapter.LayoutResultCallback
        {
            internal PrintDocumentInfo Info;

            public override void OnLayoutFinished(PrintDocumentInfo info, bool changed) => Info = info;
        }

        sealed class SpoolerWriteResult : PrintDocumentAdapter.WriteResultCallback { }
    }

    public sealed class PrintJob : Java.Lang.Object
    {
        internal PrintJob(string sSpoolFile) { SpoolFile = sSpoolFile; }

        internal string SpoolFile { get; }
    }

    // The print attributes the spooler lays documents out for; the stand-in's have no printer-specific values.
    public sealed class PrintAttributes : Java.Lang.Object
    {
        internal PrintAttributes() { }
    }

    public abstract class PrintDocumentAdapter : Java.Lang.Object
    {
        public virtual void OnStart() { }

        public abstract void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes,
            CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras);

        public abstract void OnWrite(PageRange[] pages, ParcelFileDescriptor destination,
            CancellationSignal cancellationSignal, WriteResultCallback callback);

        public virtual void OnFinish() { }

        public abstract class LayoutResultCallback : Java.Lang.Object
        {
            public virtual void OnLayoutFinished(PrintDocumentInfo info, bool changed) { }

            public virtual void OnLayoutFailed(string error) { }

            public virtual void OnLayoutCancelled() { }
        }

        public abstract class WriteResultCallback : Java.Lang.Object
        {
            public virtual void OnWriteFinished(PageRange[] pages) { }

            public virtual void OnWriteFailed(string error) { }

            public virtual void OnWriteCancelled() { }
        }
    }

    public enum PrintContentType
    {
        Unknown = -1,
        Document = 0,
        Photo = 1,
    }

    public sealed class PrintDocumentInfo : Java.Lang.Object
    {
        PrintDocumentInfo() { }

        internal string Name;
        internal PrintContentType ContentType = PrintContentType.Document;
        internal int PageCount = -1;

        public sealed class Builder : Java.Lang.Object
        {
            readonly PrintDocumentInfo m_info = new PrintDocumentInfo();

            public Builder(string name) { m_info.Name = name; }

            public Builder SetContentType(PrintContentType type)
            {
                m_info.ContentType = type;
                return this;
            }

            public Builder SetPageCount(int pageCount)
            {
                m_info.PageCount = pageCount;
                return this;
            }

            public PrintDocumentInfo Build() => m_info;
        }
    }

    public sealed class PageRange : Java.Lang.Object
    {
        // Pages 0 to Integer.MAX_VALUE, as on Android.
        public static readonly PageRange AllPages = new PageRange();

        PageRange() { }
    }
}
