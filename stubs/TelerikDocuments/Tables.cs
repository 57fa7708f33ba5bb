// Stand-in for Telerik Document Processing's Telerik.Windows.Documents.Fixed.Model.Editing.Tables: tables of rows
// of cells holding blocks, and their layout (column widths, row heights, cells spanning rows).
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Documents.Primitives;
using Telerik.Windows.Documents.Fixed.Model.ColorSpaces;
using Telerik.Windows.Documents.Fixed.Model.Editing;
using Telerik.Windows.Documents.Fixed.Model.Editing.Flow;
using Size = Telerik.Documents.Primitives.Size;

namespace Telerik.Windows.Documents.Fixed.Model.Editing.Tables
{
    public enum TableLayoutType
    {
        /// <summary>Each column as wide as its widest cell, narrowed in proportion to fit.</summary>
        AutoFit,
        /// <summary>The columns share the width the table is given equally.</summary>
        FixedWidth
    }

    /// <summary>The borders of a table; the code gives none (null), and none is drawn.</summary>
    public class TableBorders
    {
        public TableBorders(Border all)
        {
        }
    }

    /// <summary>The borders of a cell; the code gives none (null), and none is drawn.</summary>
    public class TableCellBorders
    {
        public TableCellBorders(Border left, Border top, Border right, Border bottom)
        {
        }
    }

    public class TableCellProperties
    {
        public TableCellBorders Borders { get; set; }
        public RgbColor Background { get; set; }
        public Thickness Padding { get; set; }
    }

    public class Table
    {
        public TableBorders Borders { get; set; }
        public TableCellProperties DefaultCellProperties { get; } = new TableCellProperties();
        public TableLayoutType LayoutType { get; set; }
        public Thickness Margin { get; set; }
        public TableRowCollection Rows { get; } = new TableRowCollection();

        internal TableLayout MeasuredLayout { get; private set; }

        /// <summary>Lays the table out in the width given; it takes the height its rows need.</summary>
        public Size Measure(Size availableSize)
        {
            MeasuredLayout = Layout(availableSize.Width);
            return MeasuredLayout.Size;
        }

        internal TableLayout Layout(double availableWidth)
        {
            return new TableLayout(this, availableWidth);
        }
    }

    public class TableRowCollection
    {
        internal List<TableRow> Items { get; } = new List<TableRow>();

        public int Count => Items.Count;

        public TableRow AddTableRow()
        {
            var row = new TableRow();
            Items.Add(row);
            return row;
        }
    }

    public class TableRow
    {
        public TableCellCollection Cells { get; } = new TableCellCollection();
    }

    public class TableCellCollection
    {
        internal List<TableCell> Items { get; } = new List<TableCell>();

        public TableCell AddTableCell()
        {
            var cell = new TableCell();
            Items.Add(cell);
            return cell;
        }
    }

    public class TableCell
    {
        public int RowSpan { get; set; } = 1;
        public int ColumnSpan { get; set; } = 1;

        /// <summary>The cell's own padding, in place of the table's default.</summary>
        public Thickness? Padding { get; set; }
        public BlockCollection Blocks { get; } = new BlockCollection();

        internal Size ContentSize()
        {
            var sizes = Blocks.Items.Select(b => b.Measure()).ToList();
            return new Size(sizes.Count == 0 ? 0 : sizes.Max(s => s.Width), sizes.Sum(s => s.Height));
        }
    }

    public class BlockCollection
    {
        internal List<Block> Items { get; } = new List<Block>();

        public Block AddBlock()
        {
            var block = new Block();
            Items.Add(block);
            return block;
        }
    }

    /// <summary>Where a cell lies, relative to the table's top-left corner.</summary>
    internal class CellBox
    {
        internal TableCell Cell;
        internal double X, Y, Width, Height;
    }

    /// <summary>
    /// A table laid out in a width: cells fill the grid row by row, each taking the next columns that no cell
    /// spanning from a row above holds; rows are as tall as their cells, a cell spanning rows grows the last of them,
    /// a cell spanning columns takes their width (an auto-fit table widens the last of them to fit it).
    /// </summary>
    internal class TableLayout
    {
        internal TableLayout(Table table, double availableWidth)
        {
            Table = table;
            var rows = table.Rows.Items;
            var taken = new HashSet<(int, int)>();
            var placed = new List<(TableCell Cell, int Row, int Column, int Span, int ColumnSpan, Thickness Padding)>();
            int columns = 0;
            for (int r = 0; r < rows.Count; r++)
            {
                int c = 0;
                foreach (var cell in rows[r].Cells.Items)
                {
                    while (taken.Contains((r, c)))
                        c++;
                    int span = Math.Max(1, Math.Min(cell.RowSpan, rows.Count - r));
                    int columnSpan = Math.Max(1, cell.ColumnSpan);
                    for (int k = 0; k < span; k++)
                        for (int l = 0; l < columnSpan; l++)
                            taken.Add((r + k, c + l));
                    placed.Add((cell, r, c, span, columnSpan, cell.Padding ?? table.DefaultCellProperties.Padding));
                    c += columnSpan;
                    columns = Math.Max(columns, c);
                }
            }

            var inner = Math.Max(0, availableWidth - table.Margin.Left - table.Margin.Right);
            var widths = new double[columns];
            if (table.LayoutType == TableLayoutType.FixedWidth)
            {
                for (int c = 0; c < columns; c++)
                    widths[c] = inner / columns;
            }
            else
            {
                foreach (var p in placed.OrderBy(p => p.ColumnSpan))
                {
                    int last = p.Column + p.ColumnSpan - 1;
                    var need = p.Cell.ContentSize().Width + p.Padding.Left + p.Padding.Right - widths.Skip(p.Column).Take(p.ColumnSpan - 1).Sum();
                    widths[last] = Math.Max(widths[last], need);
                }
                var total = widths.Sum();
                if (total > inner)
                    for (int c = 0; c < columns; c++)
                        widths[c] *= inner / total;
            }

            var heights = new double[rows.Count];
            foreach (var p in placed.Where(p => p.Span == 1))
                heights[p.Row] = Math.Max(heights[p.Row], p.Cell.ContentSize().Height + p.Padding.Top + p.Padding.Bottom);
            foreach (var p in placed.Where(p => p.Span > 1))
            {
                var need = p.Cell.ContentSize().Height + p.Padding.Top + p.Padding.Bottom - heights.Skip(p.Row).Take(p.Span).Sum();
                if (need > 0)
                    heights[p.Row + p.Span - 1] += need;
            }

            foreach (var p in placed)
            {
                Cells.Add(new CellBox
                {
                    Cell = p.Cell,
                    X = table.Margin.Left + widths.Take(p.Column).Sum(),
                    Y = table.Margin.Top + heights.Take(p.Row).Sum(),
                    Width = widths.Skip(p.Column).Take(p.ColumnSpan).Sum(),
                    Height = heights.Skip(p.Row).Take(p.Span).Sum()
                });
            }
            Size = new Size(table.Margin.Left + widths.Sum() + table.Margin.Right,
                table.Margin.Top + heights.Sum() + table.Margin.Bottom);
        }

        internal Table Table { get; }
        internal List<CellBox> Cells { get; } = new List<CellBox>();
        internal Size Size { get; }
    }
}
