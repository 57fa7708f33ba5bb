// Stand-in for Telerik.XamarinForms.PdfViewer: RadPdfViewer, its document sources and its toolbar. The viewer
// draws nothing; it reads the document's text with PdfSharpCore, which the stand-in screen shows as the viewer's Text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharpCore.Pdf.Content;
using PdfSharpCore.Pdf.Content.Objects;
using PdfSharpCore.Pdf.IO;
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

    /// <summary>Shows the document of Source: here, as its Text.</summary>
    public class RadPdfViewer : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(DocumentSource), typeof(RadPdfViewer), null,
                propertyChanged: (viewer, oldSource, newSource) => ((RadPdfViewer)viewer).Text = ReadText((newSource as ByteArrayDocumentSource)?.Data));

        public DocumentSource Source
        {
            get => (DocumentSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        /// <summary>
        /// The document as a reader sees it: its lines of text, page by page from the top, one line a row of
        /// strings drawn at the same height, left to right and joined by " | ". Null without a document.
        /// </summary>
        public string Text { get; private set; }

        static string ReadText(byte[] pdf)
        {
            if (pdf == null)
                return null;
            var lines = new List<string>();
            foreach (var page in PdfReader.Open(new MemoryStream(pdf), PdfDocumentOpenMode.ReadOnly).Pages)
            {
                var drawn = new List<(double X, double Y, string Text)>();
                double x = 0, y = 0, lineX = 0, lineY = 0;
                // CSequence enumerates only through its own GetEnumerator (not LINQ's).
                foreach (CObject item in ContentReader.ReadContent(page))
                {
                    if (!(item is COperator op))
                        continue;
                    switch (op.OpCode.Name)
                    {
                        case "BT":
                            x = y = lineX = lineY = 0;
                            break;
                        case "Td":
                        case "TD":
                            x = lineX += Number(op.Operands[0]);
                            y = lineY += Number(op.Operands[1]);
                            break;
                        case "Tm":
                            x = lineX = Number(op.Operands[4]);
                            y = lineY = Number(op.Operands[5]);
                            break;
                        case "Tj":
                        case "TJ":
                        case "'":
                        case "\"":
                            string text = Strings(op.Operands);
                            if (text.Length > 0)
                                drawn.Add((x, Math.Round(y, 1), text));
                            break;
                    }
                }
                lines.AddRange(drawn.GroupBy(d => d.Y).OrderByDescending(g => g.Key)
                    .Select(g => string.Join(" | ", g.OrderBy(d => d.X).Select(d => d.Text))));
            }
            return string.Join("\n", lines);
        }

        static double Number(CObject operand) => operand is CInteger i ? i.Value : ((CReal)operand).Value;

        static string Strings(CSequence operands)
        {
            string text = "";
            foreach (CObject operand in operands)
                text += operand is CString s ? s.Value : operand is CArray array ? Strings(array) : "";
            return text;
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
