// Stand-in for Telerik Document Processing's Telerik.Windows.Documents.Fixed.Model.Editing and .Editing.Flow:
// the editor that flows tables down the pages of a document, the editor that draws a table at a position on one
// page, and blocks of images and text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharpCore.Drawing;
using SixLabors.ImageSharp;
using Telerik.Documents.Core.Fonts;
using Telerik.Documents.Primitives;
using Telerik.Windows.Documents.Fixed.Model.Editing.Tables;
using Size = Telerik.Documents.Primitives.Size;

namespace Telerik.Windows.Documents.Fixed.Model.Editing
{
    /// <summary>A border line; the code passes none (null).</summary>
    public class Border
    {
    }

    public class SimplePosition
    {
        internal double X { get; private set; }
        internal double Y { get; private set; }

        public void Translate(double offsetX, double offsetY)
        {
            X += offsetX;
            Y += offsetY;
        }
    }

    /// <summary>Draws content on one page at its position, which starts at the page's top-left corner.</summary>
    public class FixedContentEditor
    {
        readonly RadFixedPage page;

        public FixedContentEditor(RadFixedPage page)
        {
            this.page = page;
        }

        public SimplePosition Position { get; } = new SimplePosition();

        /// <summary>Draws the table as it was last measured, or measured to the page's right edge.</summary>
        public void DrawTable(Table table)
        {
            var layout = table.MeasuredLayout ?? table.Layout(page.Size.Width - Position.X);
            page.Tables.Add(new PlacedTable(layout, Position.X, Position.Y));
        }
    }
}

namespace Telerik.Windows.Documents.Fixed.Model.Editing.Flow
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right
    }

    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom
    }

    public class SectionProperties
    {
        public Thickness PageMargins { get; set; } = new Thickness(96, 96, 96, 96);
    }

    /// <summary>
    /// Flows tables down the pages of a document inside the page margins; a table that does not fit in what is
    /// left of a page starts the next page. Content is placed as it is inserted.
    /// </summary>
    public class RadFixedDocumentEditor : IDisposable
    {
        RadFixedPage page;
        double y;

        public RadFixedDocumentEditor(RadFixedDocument document)
        {
            Document = document;
        }

        public RadFixedDocument Document { get; }

        public SectionProperties SectionProperties { get; } = new SectionProperties();

        public void InsertTable(Table table)
        {
            var margins = SectionProperties.PageMargins;
            if (page == null)
                StartPage();
            var layout = table.Layout(page.Size.Width - margins.Left - margins.Right);
            if (page.Tables.Count > 0 && y + layout.Size.Height > page.Size.Height - margins.Bottom)
                StartPage();
            page.Tables.Add(new PlacedTable(layout, margins.Left, y));
            y += layout.Size.Height;
        }

        public void Dispose()
        {
        }

        void StartPage()
        {
            page = Document.AddPage();
            y = SectionProperties.PageMargins.Top;
        }
    }

    /// <summary>The font size of the text inserted next, in device-independent pixels.</summary>
    public class TextProperties
    {
        public double FontSize { get; set; } = 12;
    }

    /// <summary>A line of images and text, left to right.</summary>
    public class Block
    {
        readonly List<BlockInline> inlines = new List<BlockInline>();

        public HorizontalAlignment HorizontalAlignment { get; set; }

        /// <summary>Aligns each inline against the tallest one of the line.</summary>
        public VerticalAlignment VerticalAlignment { get; set; }

        public TextProperties TextProperties { get; } = new TextProperties();

        internal IReadOnlyList<BlockInline> Inlines => inlines;

        /// <summary>Inserts the image at its own size, one pixel to a unit. The stream is read from its start.</summary>
        public void InsertImage(Stream stream)
        {
            var data = ReadImage(stream, out var info);
            inlines.Add(new BlockImage(data, info.Width, info.Height));
        }

        /// <summary>Inserts the image scaled to the size given. The stream is read from its start.</summary>
        public void InsertImage(Stream stream, double width, double height)
        {
            var data = ReadImage(stream, out _);
            inlines.Add(new BlockImage(data, width, height));
        }

        /// <summary>Inserts the text in the default font (Arial, regular).</summary>
        public void InsertText(string text)
        {
            InsertText(new FontFamily("Arial"), FontStyles.Normal, FontWeights.Normal, text);
        }

        /// <summary>Inserts the text, on one line, in the font given at the size of TextProperties.</summary>
        public void InsertText(FontFamily fontFamily, FontStyle fontStyle, FontWeight fontWeight, string text)
        {
            var style = fontWeight.Weight >= FontWeights.Bold.Weight ? XFontStyle.Bold : XFontStyle.Regular;
            var font = new XFont(fontFamily.Name, TextProperties.FontSize, style, new XPdfFontOptions(PdfSharpCore.Pdf.PdfFontEncoding.WinAnsi));
            var size = MeasureContext.MeasureString(text ?? "", font);
            inlines.Add(new BlockText(text ?? "", font, size.Width, font.GetHeight()));
        }

        public Size Measure()
        {
            return new Size(inlines.Sum(i => i.Width), inlines.Count == 0 ? 0 : inlines.Max(i => i.Height));
        }

        public void Clear()
        {
            inlines.Clear();
        }

        static readonly XGraphics MeasureContext = XGraphics.CreateMeasureContext(new XSize(1000, 1000), XGraphicsUnit.Point, XPageDirection.Downwards);

        static byte[] ReadImage(Stream stream, out IImageInfo info)
        {
            if (stream.CanSeek)
                stream.Position = 0;
            var memory = new MemoryStream();
            stream.CopyTo(memory);
            var data = memory.ToArray();
            info = Image.Identify(data);
            if (info == null)
                throw new ArgumentException("The stream holds no image in a known format.", nameof(stream));
            return data;
        }
    }

    internal abstract class BlockInline
    {
        protected BlockInline(double width, double height)
        {
            Width = width;
            Height = height;
        }

        internal double Width { get; }
        internal double Height { get; }
    }

    internal class BlockImage : BlockInline
    {
        internal BlockImage(byte[] data, double width, double height) : base(width, height)
        {
            Data = data;
        }

        internal byte[] Data { get; }
    }

    internal class BlockText : BlockInline
    {
        internal BlockText(string text, XFont font, double width, double height) : base(width, height)
        {
            Text = text;
            Font = font;
        }

        internal string Text { get; }
        internal XFont Font { get; }
    }
}
