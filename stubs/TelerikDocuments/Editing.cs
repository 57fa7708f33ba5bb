// Stand-in for Telerik Document Processing's Telerik.Windows.Documents.Fixed.Model.Editing and .Editing.Flow:
// the editor that flows tables down the pages of a document, the editor that draws a table at a position on one
// page, and blocks of images and text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharpCore.Drawing;
using SixLabors.ImageSharp;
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

    /// <summary>A line of images and text, left to right.</summary>
    public class Block
    {
        readonly List<BlockInline> inlines = new List<BlockInline>();

        public HorizontalAlignment HorizontalAlignment { get; set; }

        /// <summary>Aligns each image against the tallest one of the line.</summary>
        public VerticalAlignment VerticalAlignment { get; set; }

        internal IReadOnlyList<BlockInline> Inlines => inlines;

        /// <summary>Inserts the text in the default font (Arial, 12 units).</summary>
        public void InsertText(string text)
        {
            inlines.Add(new BlockText(text ?? ""));
        }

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

        public Size Measure()
        {
            return new Size(inlines.Sum(i => i.Width), inlines.Count == 0 ? 0 : inlines.Max(i => i.Height));
        }

        public void Clear()
        {
            inlines.Clear();
        }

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
        internal double Width { get; set; }
        internal double Height { get; set; }
    }

    internal class BlockImage : BlockInline
    {
        internal BlockImage(byte[] data, double width, double height)
        {
            Data = data;
            Width = width;
            Height = height;
        }

        internal byte[] Data { get; }
    }

    /// <summary>A run of text, as wide and as high as the font draws it.</summary>
    internal class BlockText : BlockInline
    {
        internal static readonly XFont Font = new XFont("Arial", 12);

        internal BlockText(string text)
        {
            Text = text;
            XSize size = XGraphics.CreateMeasureContext(new XSize(1000, 1000), XGraphicsUnit.Point, XPageDirection.Downwards).MeasureString(text, Font);
            Width = size.Width;
            Height = Font.GetHeight();
        }

        internal string Text { get; }
    }
}
