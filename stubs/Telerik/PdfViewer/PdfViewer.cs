// Stand-in for Telerik.XamarinForms.PdfViewer: RadPdfViewer, its document sources and its toolbar.
using System.Collections.Generic;
using Xamarin.Forms;

namespace Telerik.XamarinForms.PdfViewer
{
    public abstract class DocumentSource
    {
    }

    /// <summary>A PDF document given as its bytes.</summary>
    public class ByteArrayDocumentSource : DocumentSource
    {
        public ByteArrayDocumentSource(byte[] data, bool disposeStream)
        {
            Data = data;
        }

        public byte[] Data { get; }
    }

    /// <summary>Shows the document of Source (nothing is drawn here).</summary>
    public class RadPdfViewer : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(DocumentSource), typeof(RadPdfViewer), null);

        public DocumentSource Source
        {
            get => (DocumentSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }
    }

    /// <summary>The toolbar of a RadPdfViewer; its items are its content.</summary>
    [ContentProperty(nameof(Items))]
    public class RadPdfViewerToolbar : View
    {
        public static readonly BindableProperty PdfViewerProperty =
            BindableProperty.Create(nameof(PdfViewer), typeof(RadPdfViewer), typeof(RadPdfViewerToolbar), null);

        public RadPdfViewer PdfViewer
        {
            get => (RadPdfViewer)GetValue(PdfViewerProperty);
            set => SetValue(PdfViewerProperty, value);
        }

        public IList<PdfViewerToolbarItem> Items { get; } = new List<PdfViewerToolbarItem>();
    }

    public abstract class PdfViewerToolbarItem : BindableObject { }
    public class ZoomInToolbarItem : PdfViewerToolbarItem { }
    public class ZoomOutToolbarItem : PdfViewerToolbarItem { }
    public class NavigateToNextPageToolbarItem : PdfViewerToolbarItem { }
    public class NavigateToPreviousPageToolbarItem : PdfViewerToolbarItem { }
    public class NavigateToPageToolbarItem : PdfViewerToolbarItem { }
    public class FitToWidthToolbarItem : PdfViewerToolbarItem { }
    public class ToggleLayoutModeToolbarItem : PdfViewerToolbarItem { }
}
