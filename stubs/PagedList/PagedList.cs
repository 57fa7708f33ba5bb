// Stand-in for the X.PagedList classes that GalreNix/src/X/PagedList lacks (BasePagedList, PagedList,
// StaticPagedList, PagedListRenderOptionsBase). Compiled into the GalreNix assembly beside the vendored part,
// whose IPagedList and PagedListMetaData they build on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace X.PagedList
{
    /// <summary>One page (a subset) of a superset: page numbers are one-based, indexes into the page zero-based.</summary>
    public abstract class BasePagedList<T> : IPagedList<T>
    {
        readonly List<T> subset;

        protected BasePagedList(int pageNumber, int pageSize, int totalItemCount, IEnumerable<T> subset)
        {
            if (pageNumber < 1)
                throw new ArgumentOutOfRangeException(nameof(pageNumber), pageNumber, "The page number starts at 1.");
            if (pageSize < 1)
                throw new ArgumentOutOfRangeException(nameof(pageSize), pageSize, "A page holds at least 1 item.");
            PageNumber = pageNumber;
            PageSize = pageSize;
            TotalItemCount = totalItemCount;
            PageCount = CalculateTotalPages(totalItemCount, pageSize);
            this.subset = subset.ToList();
        }

        /// <summary>The number of pages that totalItemCount items fill, the last one possibly partly.</summary>
        public static int CalculateTotalPages(int totalItemCount, int pageSize)
        {
            return (totalItemCount + pageSize - 1) / pageSize;
        }

        public int PageCount { get; }
        public int TotalItemCount { get; }
        public int PageNumber { get; }
        public int PageSize { get; }
        public bool HasPreviousPage => PageNumber > 1;
        public bool HasNextPage => PageNumber < PageCount;
        public bool IsFirstPage => PageNumber == 1;
        public bool IsLastPage => PageNumber >= PageCount;

        /// <summary>0 when the page is empty.</summary>
        public int FirstItemOnPage => Count == 0 ? 0 : (PageNumber - 1) * PageSize + 1;

        /// <summary>0 when the page is empty.</summary>
        public int LastItemOnPage => Count == 0 ? 0 : FirstItemOnPage + Count - 1;

        public T this[int index] => subset[index];
        public int Count => subset.Count;

        public PagedListMetaData GetMetaData()
        {
            return new PagedListMetaData(this);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return subset.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>The page of a superset that the page number and size select; a null superset is empty.</summary>
    public class PagedList<T> : BasePagedList<T>
    {
        public PagedList(IQueryable<T> superset, int pageNumber, int pageSize)
            : base(pageNumber, pageSize, superset?.Count() ?? 0, Page(superset, pageNumber, pageSize))
        {
        }

        public PagedList(IEnumerable<T> superset, int pageNumber, int pageSize)
            : this(superset?.AsQueryable(), pageNumber, pageSize)
        {
        }

        /// <summary>The items given, as the same page of the same superset as pagedList (as Select makes it).</summary>
        public PagedList(IPagedList pagedList, IEnumerable<T> collection)
            : base(pagedList.PageNumber, pagedList.PageSize, pagedList.TotalItemCount, collection)
        {
        }

        internal static IEnumerable<T> Page(IQueryable<T> superset, int pageNumber, int pageSize)
        {
            if (superset == null)
                return Enumerable.Empty<T>();
            return superset.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();
        }
    }

    /// <summary>A page of the superset in the order of the key.</summary>
    public class PagedList<T, TKey> : BasePagedList<T>
    {
        public PagedList(IQueryable<T> superset, Expression<Func<T, TKey>> keySelector, int pageNumber, int pageSize)
            : base(pageNumber, pageSize, superset?.Count() ?? 0,
                PagedList<T>.Page(superset?.OrderBy(keySelector), pageNumber, pageSize))
        {
        }
    }

    /// <summary>A page whose items and superset size are already known.</summary>
    public class StaticPagedList<T> : BasePagedList<T>
    {
        public StaticPagedList(IEnumerable<T> subset, int pageNumber, int pageSize, int totalItemCount)
            : base(pageNumber, pageSize, totalItemCount, subset)
        {
        }
    }

    /// <summary>
    /// What a row of page links shows: the formats take the target page number ({0}).
    /// </summary>
    public class PagedListRenderOptionsBase
    {
        public PagedListDisplayMode Display { get; set; } = PagedListDisplayMode.IfNeeded;
        public PagedListDisplayMode DisplayLinkToFirstPage { get; set; } = PagedListDisplayMode.IfNeeded;
        public PagedListDisplayMode DisplayLinkToLastPage { get; set; } = PagedListDisplayMode.IfNeeded;
        public PagedListDisplayMode DisplayLinkToPreviousPage { get; set; } = PagedListDisplayMode.IfNeeded;
        public PagedListDisplayMode DisplayLinkToNextPage { get; set; } = PagedListDisplayMode.IfNeeded;
        public bool DisplayLinkToIndividualPages { get; set; } = true;
        public bool DisplayEllipsesWhenNotShowingAllPageNumbers { get; set; } = true;

        /// <summary>At most this many page numbers in a row; null shows them all.</summary>
        public int? MaximumPageNumbersToDisplay { get; set; } = 10;

        /// <summary>When set, gives the text of a page number's link in place of LinkToIndividualPageFormat.</summary>
        public Func<int, string> FunctionToDisplayEachPageNumber { get; set; }

        public string LinkToIndividualPageFormat { get; set; } = "{0}";
        public string LinkToPreviousPageFormat { get; set; } = "<";
        public string LinkToNextPageFormat { get; set; } = ">";
        public string LinkToLastPageFormat { get; set; } = "{0}";
    }
}
