using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace X.PagedList
{
    /// <summary>
    /// Provides extension methods for sub-setting and iterating over collections which
    /// construct a paged list.
    /// </summary>
    public static class PagedListExtensions
    {
        #region Split
        /// <summary>
        /// Divide the elements of a sequence into a specific number of contiguous groups.
        /// </summary>
        /// <typeparam name="T">The type of the elements of superset.</typeparam>
        /// <param name="superset">A sequence whose elements to divide into groups.</param>
        /// <param name="numberOfPages">The number of groups to divide the superset.</param>
        /// <returns></returns>
        public static IEnumerable<IEnumerable<T>> Split<T>(this IEnumerable<T> superset, int numberOfPages)
        {
            // get the count and size of the resulting pages
            var size = Convert.ToInt32(Math.Ceiling((double)superset.Count() / numberOfPages));

            // return the divided groups
            var pages = new List<IEnumerable<T>>();
            // Size is rounded up, so the last group holds the remainder: 10 items into 3 pages
            // gives size 4 and groups of 4, 4 and 2. A numberOfPages of zero makes the division
            // infinite or NaN, and Convert.ToInt32 throws.
            for (var i = 0; i < numberOfPages; i++)
            {
                // Each group is copied with ToList, but every pass enumerates superset again from
                // its start.
                var page = superset.Skip(i * size).Take(size).ToList();
                // Empty groups are dropped, so fewer groups than asked may come back: 5 items into
                // 4 pages gives size 2 and groups of 2, 2 and 1.
                if (page.Any())
                {
                    pages.Add(page);
                }
            }
            return pages;
        }
        #endregion

        #region Partition
        /// <summary>
        /// Divide the elements of a sequence into pages of size no greater than the <paramref name="pageSize"/> parameter.
        /// </summary>
        /// <typeparam name="T">The type of the elements of superset.</typeparam>
        /// <param name="superset">A sequence whose elements to divide into groups.</param>
        /// <param name="pageSize">The size of the pages.</param>
        /// <returns></returns>
        public static IEnumerable<IEnumerable<T>> Partition<T>(this IEnumerable<T> superset, int pageSize)
        {
            var count = superset.Count();
            // This is an iterator, so the count runs on first enumeration, not at call time. A set
            // smaller than one page, including an empty one, comes back as a single group that is
            // the superset itself, not a copy.
            if (count < pageSize)
            {
                yield return superset;
            }
            else
            {
                var numberOfPages = BasePagedList<T>.CalculateTotalPages(count, pageSize);

                for (var i = 0; i < numberOfPages; i++)
                {
                    // Each page is a deferred Skip/Take, so superset is enumerated again whenever
                    // a page is read.
                    yield return superset.Skip(pageSize * i).Take(pageSize);
                }
            }
        }
        #endregion

        #region ToPagedList<T>

        /// <summary>
        /// An overload which simply performs the skip and take for you.
        /// This is the simplest way to use paged lists but is not appropriate for advanced scenarios.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="superset">A collection of objects which will be used to create the subset.</param>
        /// <param name="pageNumber">The one-based index of the subset of objects to retrieve.</param>
        /// <param name="pageSize">The maximum size of any individual subset.</param>
        public static IPagedList<T> ToPagedList<T>(this IQueryable<T> superset, int pageNumber, int pageSize)
        {
            return new PagedList<T>(superset, pageNumber, pageSize);
        }

        /// <summary>
        /// An overload which simply performs the skip and take for you.
        /// This is the simplest way to use paged lists but is not appropriate for advanced scenarios.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="superset">The complete list of items used to return an enumerable subset.</param>
        /// <param name="pageNumber">The one-based page number of the subset to retrieve.</param>
        /// <param name="pageSize">The maximum size of any individual subset.</param>
        public static IPagedList<T> ToPagedList<T>(this List<T> superset, int pageNumber, int pageSize)
        {
            return new PagedList<T>(superset, pageNumber, pageSize);
        }

        /// <summary>
        /// Creates an instance of <see cref="IPagedList"/> which contains the elements of the input query.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="superset">An existing collection of objects which will be used as the source for the <see cref="IPagedList"/>.</param>
        /// <remarks>
        /// The total number of subsets will default to <code>1</code>,
        /// the <see cref="IPagedList.PageNumber">PageNumber</see> and <see cref="IPagedList.PageCount">PageCount</see>
        /// properties will be <code>1</code>,
        /// and the <see cref="IPagedList.TotalItemCount">TotalItemCount</see> property will equal the number of items in the
        /// <paramref name="superset"/> parameter.
        /// </remarks>
        public static IPagedList<T> ToPagedList<T>(this IQueryable<T> superset)
        {
            // Page size equals the item count, so every item lands on page 1.
            return new PagedList<T>(superset, 1, superset.Count());
        }

        #endregion

        #region Select

        /// <summary>
        /// Projects the items of one page and keeps the paging details of source in the new list.
        /// </summary>
        public static IPagedList<TResult> Select<TSource, TResult>(
            this PagedList<TSource> source, Func<TSource, TResult> selector)
        {
            // The cast makes this bind to LINQ's Select. Calling Select on a PagedList<TSource>
            // directly would pick this same extension and recurse.
            var selectResult = ((IEnumerable<TSource>)source).Select(selector);
            return new PagedList<TResult>(source, selectResult);
        }

        #endregion

        #region ToPagedList<T, TKey>

        /// <summary>
        /// Splits the <paramref name="superset"/> into paged segments and orders the subset by the given <paramref name="keySelector"/>.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="superset">The complete list of items used to return an enumerable subset made of orderd elements by the <paramref name="keySelector"/>.</param>
        /// <param name="keySelector">A function to extract a key from an element.</param>
        /// <param name="pageNumber">The one-based index of the subset of objects to retrieve.</param>
        /// <param name="pageSize">The maximum size of any individual subset.</param>
        public static IPagedList<T> ToPagedList<T, TKey>(this IQueryable<T> superset, Expression<Func<T, TKey>> keySelector, int pageNumber, int pageSize)
        {
            return new PagedList<T, TKey>(superset, keySelector, pageNumber, pageSize);
        }

        #endregion

        #region Async Extensions

        public static async Task<List<T>> ToListAsync<T>(this IEnumerable<T> superset)
        {
            // Enumeration runs on a thread-pool thread, and any exception from it surfaces at the
            // await.
            return await Task.Run(() => superset.ToList());
        }

        public static async Task<IPagedList<T>> ToPagedListAsync<T>(this IQueryable<T> superset, int pageNumber, int pageSize)
        {
            var subset = new List<T>();

            // If a superset is given, actually perform the Skip and Take on it.
            // This is a no-op if superset is null.
            int totalCount = 0;
            // Any and Count run synchronously on the caller's thread; only fetching the page runs
            // in the background. A null or empty superset yields an empty list with a total count
            // of 0.
            if (superset != null && superset.Any())
            {
                totalCount = superset.Count();
                // Both branches skip (pageNumber - 1) * pageSize items: page 3 of size 10 skips 20
                // and takes 10. After ConfigureAwait(false) the rest of the method may continue on
                // a thread-pool thread.
                subset.AddRange(pageNumber == 1 ? await superset.Skip(0).Take(pageSize).ToListAsync().ConfigureAwait(false) : await superset.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToListAsync().ConfigureAwait(false));
            }

            return new StaticPagedList<T>(subset, pageNumber, pageSize, totalCount);
        }

        public static async Task<IPagedList<T>> ToPagedListAsync<T>(this IQueryable<T> superset, int? pageNumber, int pageSize)
        {
            // A null page number means page 1.
            return await superset.ToPagedListAsync(pageNumber ?? 1, pageSize);
        }

        #endregion
    }
}
