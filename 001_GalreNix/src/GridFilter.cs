namespace GalreNix
{
    /// <summary>
    /// Pairs a column name with its id for filtering a grid.
    /// </summary>
    public class GridFilter
    {
        public string FilterColumnName { get; set; }
        public string FilterColumnId { get; set; }
    }
}
