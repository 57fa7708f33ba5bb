namespace X.PagedList
{
    /// <summary>
    /// Represents the modes in which the paged list is displayed.
    /// </summary>
    public enum PagedListDisplayMode
    {
        /// <summary>
        /// Specifies to always show.
        /// </summary>
        Always = 0,

        /// <summary>
        /// Specifies to never show.
        /// </summary>
        Never = 1,

        /// <summary>
        /// Specifies to only show if needed.
        /// </summary>
        IfNeeded = 2
    }
}
