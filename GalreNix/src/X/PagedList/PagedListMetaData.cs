namespace X.PagedList
{
    /// <summary>
    /// Represents a set of meta properties for a paginated collection.
    /// </summary>
    public class PagedListMetaData
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PagedListMetaData"/> class.
        /// </summary>
        /// <param name="pl">The paginated collection on which to base this new instance.</param>
        public PagedListMetaData(IPagedList pl)
        {
            // pl must not be null; the first member access here throws on null.
            IsFirstPage = (pl.IsFirstPage);
            IsLastPage = (pl.IsLastPage);
            // Values are copied once when the object is built, so later changes to pl do not show
            // here.
            PageCount = (pl.PageCount);
            PageNumber = (pl.PageNumber);
            // Nothing is checked or derived; inconsistent counts on pl are copied through
            // unchanged.
            PageSize = (pl.PageSize);
            TotalItemCount = (pl.TotalItemCount);
            FirstItemOnPage = (pl.FirstItemOnPage);
            LastItemOnPage = (pl.LastItemOnPage);
            // The flags are copied, not worked out from PageNumber and PageCount, so they are only
            // as correct as pl reports them.
            HasNextPage = (pl.HasNextPage);
            HasPreviousPage = (pl.HasPreviousPage);
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets the total number of pages.
        /// </summary>
        /// <value>The total number of pages.</value>
        public int PageCount { get; }

        /// <summary>
        /// Gets the total number of subsets within the superset.
        /// </summary>
        /// <value>The total number of subsets within the superset.</value>
        public int TotalItemCount { get; }

        /// <summary>
        /// Gets the one-based page number of this subset.
        /// </summary>
        /// <value>The one-based page number of this subset.</value>
        public int PageNumber { get; }

        /// <summary>
        /// Gets the maximum size any individual subset.
        /// </summary>
        /// <value>The maximum size any individual subset.</value>
        public int PageSize { get; }

        /// <summary>
        /// Gets a value indicating whether the subset has a previous page.
        /// </summary>
        /// <value>
        /// <c>true</c> if the subset has a previous page; otherwise, <c>false</c>.
        /// </value>
        public bool HasPreviousPage { get; }

        /// <summary>
        /// Gets a value indicating whether the subset has a next page.
        /// </summary>
        /// <value>
        /// <c>true</c> if the subset has a next page; otherwise, <c>false</c>.
        /// </value>
        public bool HasNextPage { get; }

        /// <summary>
        /// Gets a value indicating whether the subset is the first page.
        /// </summary>
        /// <value>
        /// <c>true</c> if the subset is the first page; otherwise, <c>false</c>.
        /// </value>
        public bool IsFirstPage { get; }

        /// <summary>
        /// Gets a value indicating whether the subset is the last page.
        /// </summary>
        /// <value>
        /// <c>true</c> if the subset is the last page; otherwise, <c>false</c>.
        /// </value>
        public bool IsLastPage { get; }

        /// <summary>
        /// Gets the one-based index of the first item in the subset.
        /// </summary>
        /// <value>The one-based index of the first item in the subset.</value>
        public int FirstItemOnPage { get; }

        /// <summary>
        /// Gets the one-based index of the last item in the subset.
        /// </summary>
        /// <value>The one-based index of the last item in the subset.</value>
        public int LastItemOnPage { get; }

        #endregion Public Properties
    }
}
