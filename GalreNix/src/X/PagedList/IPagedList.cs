namespace X.PagedList
{
    /// <summary>
    /// Represents meta properties and methods for paginated collections.
    /// </summary>
    public interface IPagedList
    {
        /// <summary>
        /// Gets the total number of pages.
        /// </summary>
        /// <value>The total number of pages.</value>
        int PageCount { get; }

        /// <summary>
        /// Gets the total number of subsets within the superset.
        /// </summary>
        /// <value>The total number of subsets within the superset.</value>
        int TotalItemCount { get; }

        /// <summary>
        /// Gets the one-based page number of this subset.
        /// </summary>
        /// <value>The one-based page number of this subset.</value>
        int PageNumber { get; }

        /// <summary>
        /// Gets the maximum size any individual subset.
        /// </summary>
        /// <value>The maximum size any individual subset.</value>
        int PageSize { get; }

        /// <summary>
        /// Gets a value indicating whether the subset has a previous page.
        /// </summary>
        /// <value>
        /// <c>true</c> if the subset has a previous page; otherwise, <c>false</c>.
        /// </value>
        bool HasPreviousPage { get; }

        /// <summary>
        /// Gets a value indicating whether the subset has a next page.
        /// </summary>
        /// <value>
        /// <c>true</c> if the subset has a next page; otherwise, <c>false</c>.
        /// </value>
        bool HasNextPage { get; }

        /// <summary>
        /// Gets a value indicating whether the subset is the first page.
        /// </summary>
        /// <value>
        /// <c>true</c> if the subset is the first page; otherwise, <c>false</c>.
        /// </value>
        bool IsFirstPage { get; }

        /// <summary>
        /// Gets a value indicating whether the subset is the last page.
        /// </summary>
        /// <value>
        /// <c>true</c> if the subset is the last page; otherwise, <c>false</c>.
        /// </value>
        bool IsLastPage { get; }

        /// <summary>
        /// Gets the one-based index of the first item in the subset.
        /// </summary>
        /// <value>The one-based index of the first item in the subset.</value>
        int FirstItemOnPage { get; }

        /// <summary>
        /// Gets the one-based index of the last item in the subset.
        /// </summary>
        /// <value>The one-based index of the last item in the subset.</value>
        int LastItemOnPage { get; }
    }

    /// <summary>
    /// Represents a paginated collection (also a subset within a superset).
    /// </summary>
    /// <typeparam name="T">The type of the primative being enumerated.</typeparam>
    public interface IPagedList<out T> : IPagedList, System.Collections.Generic.IEnumerable<T>
    {
        /// <summary>
        /// Gets the element at the specified index of this subset.
        /// </summary>
        /// <param name="index">The index of the item to access (zero-based).</param>
        /// <value>The item at the specified (zero-based) index of this subset.</value>
        T this[int index] { get; }

        /// <summary>
        /// Gets the total count of items in this subset.
        /// </summary>
        /// <value>The number of items in this subset.</value>
        int Count { get; }

        /// <summary>
        /// Gets the meta properties of this subset.
        /// </summary>
        /// <returns>The meta properties of this subset.</returns>
        PagedListMetaData GetMetaData();
    }
}
