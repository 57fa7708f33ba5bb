// Stand-in for Telerik Document Processing's PDF format provider (Telerik.Windows.Documents.Fixed.FormatProviders.Pdf
// and .Pdf.Export) and its JPEG converter hook (Telerik.Windows.Documents.Extensibility): the export writes a real
// PDF with PdfSharpCore, one PDF page a page, cell backgrounds, images and text where the layout put them.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using PdfSharpCore.Utils;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.Editing.Flow;
using Telerik.Windows.Documents.Fixed.Model.Editing.Tables;

namespace Telerik.Windows.Documents.Fixed.FormatProviders.Pdf
{
    public class PdfFormatProvider
    {
        // The model counts device-independent pixels (1/96 inch); PDF counts points (1/72 inch).
        const double PointsPerUnit = 72.0 / 96.0;

        /// <summary>Writes the document as PDF; a document with no pages gives one blank page.</summary>
        public byte[] Export(RadFixedDocument document)
        {
            // This sets PdfSharpCore's process-wide image source the first time it is unset and
            // leaves it in place afterwards, so that XImage.FromStream below can decode images. It
            // is a global side effect that the Telerik exporter, which does not use PdfSharpCore,
            // does not have.
            if (ImageSource.ImageSourceImpl == null)
                ImageSource.ImageSourceImpl = new ImageSharpImageSource<Rgba32>();

            var images = new List<XImage>();
            try
            {
                using (var pdf = new PdfDocument())
                {
                    var pages = document.Pages.Count > 0 ? document.Pages : new[] { new RadFixedPage() };
                    foreach (var page in pages)
                    {
                        var pdfPage = pdf.AddPage();
                        pdfPage.Width = XUnit.FromPoint(page.Size.Width * PointsPerUnit);
                        pdfPage.Height = XUnit.FromPoint(page.Size.Height * PointsPerUnit);
                        using (var graphics = XGraphics.FromPdfPage(pdfPage))
                        {
                            graphics.ScaleTransform(PointsPerUnit);
                            foreach (var placed in page.Tables)
                                DrawTable(graphics, placed, images);
                        }
                    }
                    var output = new MemoryStream();
                    pdf.Save(output, false);
                    return output.ToArray();
                }
            }
            finally
            {
                foreach (var image in images)
                    image.Dispose();
            }
        }

        static void DrawTable(XGraphics graphics, PlacedTable placed, List<XImage> images)
        {
            var properties = placed.Layout.Table.DefaultCellProperties;
            foreach (var box in placed.Layout.Cells)
            {
                var padding = box.Cell.Padding ?? properties.Padding;
                double x = placed.X + box.X, y = placed.Y + box.Y;
                if (properties.Background != null)
                {
                    var color = XColor.FromArgb(properties.Background.R, properties.Background.G, properties.Background.B);
                    graphics.DrawRectangle(new XSolidBrush(color), x, y, box.Width, box.Height);
                }

                double contentWidth = box.Width - padding.Left - padding.Right;
                double top = y + padding.Top;
                foreach (var block in box.Cell.Blocks.Items)
                {
                    var size = block.Measure();
                    double left = x + padding.Left;
                    if (block.HorizontalAlignment == HorizontalAlignment.Center)
                        left += (contentWidth - size.Width) / 2;
                    else if (block.HorizontalAlignment == HorizontalAlignment.Right)
                        left += contentWidth - size.Width;

                    foreach (var inline in block.Inlines)
                    {
                        double inlineTop = top;
                        if (block.VerticalAlignment == VerticalAlignment.Center)
                            inlineTop += (size.Height - inline.Height) / 2;
                        else if (block.VerticalAlignment == VerticalAlignment.Bottom)
                            inlineTop += size.Height - inline.Height;

                        if (inline is BlockText text)
                        {
                            graphics.DrawString(text.Text, text.Font, XBrushes.Black, left, inlineTop, XStringFormats.TopLeft);
                        }
                        else
                        {
                            var data = ((BlockImage)inline).Data;
                            var image = XImage.FromStream(() => new MemoryStream(data));
                            images.Add(image);
                            graphics.DrawImage(image, left, inlineTop, inline.Width, inline.Height);
                        }
                        left += inline.Width;
                    }
                    top += size.Height;
                }
            }
        }
    }
}

namespace Telerik.Windows.Documents.Fixed.FormatProviders.Pdf.Export
{
    /// <summary>JPEG quality, as the percentage an encoder takes.</summary>
    public enum ImageQuality
    {
        Low = 50,
        Medium = 75,
        High = 100
    }
}

namespace Telerik.Windows.Documents.Extensibility
{
    using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf.Export;

    /// <summary>Turns image data into JPEG data; the program derives its converter from this.</summary>
    public abstract class JpegImageConverterBase
    {
        public abstract bool TryConvertToJpegImageData(byte[] imageData, ImageQuality imageQuality, out byte[] jpegImageData);

        /// <summary>Names the format of the image data ("JPEG", "PNG", "BMP", "GIF", ...); false when unknown.</summary>
        protected bool TryGetImageFormat(byte[] imageData, out string imageFormat)
        {
            imageFormat = imageData == null ? null : Image.DetectFormat(imageData)?.Name;
            return imageFormat != null;
        }
    }
}
