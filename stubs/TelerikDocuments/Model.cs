// Stand-in for Telerik Document Processing's Telerik.Windows.Documents.Fixed.Model and .ColorSpaces: a fixed
// document is a list of pages, each holding the tables placed on it (drawn when the document is exported).
using System.Collections.Generic;
using Telerik.Documents.Primitives;
using Telerik.Windows.Documents.Fixed.Model.Editing.Tables;

namespace Telerik.Windows.Documents.Fixed.Model
{
    public class RadFixedDocument
    {
        readonly List<RadFixedPage> pages = new List<RadFixedPage>();

        public IReadOnlyList<RadFixedPage> Pages => pages;

        internal RadFixedPage AddPage()
        {
            var page = new RadFixedPage();
            pages.Add(page);
            return page;
        }
    }

    public class RadFixedPage
    {
        // US Letter (8.5 x 11 inch).
        internal Size Size { get; } = new Size(816, 1056);

        internal List<PlacedTable> Tables { get; } = new List<PlacedTable>();
    }

    /// <summary>A table laid out at a place on a page; x and y are its top-left corner.</summary>
    internal class PlacedTable
    {
        internal PlacedTable(TableLayout layout, double x, double y)
        {
            Layout = layout;
            X = x;
            Y = y;
        }

        internal TableLayout Layout { get; }
        internal double X { get; }
        internal double Y { get; }
    }
}

namespace Telerik.Windows.Documents.Fixed.Model.ColorSpaces
{
    public class RgbColor
    {
        public RgbColor(byte r, byte g, byte b)
        {
            R = r;
            G = g;
            B = b;
        }

        internal byte R { get; }
        internal byte G { get; }
        internal byte B { get; }
    }
}
