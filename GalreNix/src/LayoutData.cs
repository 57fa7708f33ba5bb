/*
 * Value type that groups the result of measuring a grid: visible child count, size of each cell,
 * and row and column counts, fixed at construction.
 */
using Xamarin.Forms;

namespace GalreNix
{
    internal struct LayoutData
    {
        public int VisibleChildCount { get; private set; }

        public Size CellSize { get; private set; }

        public int Rows { get; private set; }

        public int Columns { get; private set; }

        public LayoutData(int visibleChildCount, Size cellSize, int rows, int columns)
        {
            VisibleChildCount = visibleChildCount;
            CellSize = cellSize;
            Rows = rows;
            Columns = columns;
        }
    }
}
