using System;
using System.Collections.Generic;
using System.Linq;

namespace GalreNix
{
    /// <summary>
    /// Pairs a column name with its id for filtering a grid.
    /// </summary>
    public class GridFilter
    {
        public string FilterColumnName { get; set; }
        public string FilterColumnId { get; set; }

        /// <summary>
        /// True when the text is empty or the row's value in the filter's column (in any of the
        /// columns while no filter is chosen) holds it; FilterColumnId names the row's property.
        /// </summary>
        public static bool Matches(object row, GridFilter filter, IEnumerable<GridFilter> columns, string text)
        {
            return string.IsNullOrEmpty(text) || (filter != null ? new[] { filter } : columns).Any(c =>
                (row.GetType().GetProperty(c.FilterColumnId)?.GetValue(row)?.ToString() ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
