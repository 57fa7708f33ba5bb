using System;
using System.Linq;
using Xamarin.Forms;

namespace X.PagedList
{
    /// <summary>
    /// Class representing PagedListGridHelper.
    /// </summary>
    /// <remarks>
    /// Use class methods pass them a grid to build, 
    /// the current IPagedList (and its needed info) and options.
    /// </remarks>
    public static class PagedListGridHelper
    {
        /// <summary>
        /// Button First Clicked Helper
        /// </summary>
        /// <remarks>
        /// <para>
        /// To be notified externally that a page button was clicked and have all the paging
        /// details parsed out for you, attach yourself to the Button Helper Clicked events.
        /// </para>
        /// <para>
        /// Here is an example of attaching to this button clicked event:
        /// </para>
        /// <para>
        /// <code>
        /// PagedListGridHelper.FirstButtonHelperClicked += (s, v) =>
        ///   {
        ///     // code goes here...
        /// });
        /// </code>
        /// </para>
        /// </remarks>
        public static event EventHandler<int> FirstButtonHelperClicked;

        /// <summary>
        /// Previous Button Helper Clicked
        /// </summary>
        /// <remarks>
        /// <para>
        /// To be notified externally that a page button was clicked and have all the paging
        /// details parsed out for you, attach yourself to the Button Helper Clicked events.
        /// </para>
        /// <para>
        /// Here is an example of attaching to this button clicked event:
        /// </para>
        /// <para>
        /// <code>
        /// PagedListGridHelper.PreviousButtonHelperClicked += (s, v) =>
        ///   {
        ///     // code goes here...
        /// });
        /// </code>
        /// </para>
        /// </remarks>
        public static event EventHandler<int> PreviousButtonHelperClicked;

        /// <summary>
        /// Page Button Helper Clicked
        /// </summary>
        /// <remarks>
        /// <para>
        /// To be notified externally that a page button was clicked and have all the paging
        /// details parsed out for you, attach yourself to the Button PageHelper Clicked events.
        /// </para>
        /// <para>
        /// Here is an example of attaching to this button clicked event:
        /// </para>
        /// <para>
        /// <code>
        /// PagedListGridHelper.PageButtonHelperClicked += (s, v) =>
        ///   {
        ///     // code goes here...
        /// });
        /// </code>
        /// </para>
        /// </remarks>
        public static event EventHandler<int> PageButtonHelperClicked;

        /// <summary>
        /// Next Button Helper Clicked
        /// </summary>
        /// <remarks>
        /// <para>
        /// To be notified externally that a page button was clicked and have all the paging
        /// details parsed out for you, attach yourself to the Button Helper Clicked events.
        /// </para>
        /// <para>
        /// Here is an example of attaching to this button clicked event:
        /// </para>
        /// <para>
        /// <code>
        /// PagedListGridHelper.NextButtonHelperClicked += (s, v) =>
        ///   {
        ///     // code goes here...
        /// });
        /// </code>
        /// </para>
        /// </remarks>
        public static event EventHandler<int> NextButtonHelperClicked;

        /// <summary>
        /// Last Button Helper Clicked
        /// </summary>
        /// <remarks>
        /// <para>
        /// To be notified externally that a page button was clicked and have all the paging
        /// details parsed out for you, attach yourself to the Button Helper Clicked events.
        /// </para>
        /// <para>
        /// Here is an example of attaching to this button clicked event:
        /// </para>
        /// <para>
        /// <code>
        /// PagedListGridHelper.LastButtonHelperClicked += (s, v) =>
        ///   {
        ///     // code goes here...
        /// });
        /// </code>
        /// </para>
        /// </remarks>
        public static event EventHandler<int> LastButtonHelperClicked;

        /// <summary>
        /// Previous Ellipsis Button Helper Clicked
        /// </summary>
        /// <remarks>
        /// <para>
        /// To be notified externally that a page button was clicked and have all the paging
        /// details parsed out for you, attach yourself to the Ellipsis Button Helper Clicked events.
        /// </para>
        /// <para>
        /// Here is an example of attaching to this button clicked event:
        /// </para>
        /// <para>
        /// <code>
        /// PagedListGridHelper.PreviousEllipsisButtonHelperClicked += (s, v) =>
        ///   {
        ///     // code goes here...
        /// });
        /// </code>
        /// </para>
        /// </remarks>
        public static event EventHandler<int> PreviousEllipsisButtonHelperClicked;

        /// <summary>
        /// Next Ellipsis Button Helper Clicked
        /// </summary>
        /// <remarks>
        /// <para>
        /// To be notified externally that a page button was clicked and have all the paging
        /// details parsed out for you, attach yourself to the Ellipsis Button Helper Clicked events.
        /// </para>
        /// <para>
        /// Here is an example of attaching to this button clicked event:
        /// </para>
        /// <para>
        /// <code>
        /// PagedListGridHelper.NextEllipsisButtonHelperClicked += (s, v) =>
        ///   {
        ///     // code goes here...
        /// });
        /// </code>
        /// </para>
        /// </remarks>
        public static event EventHandler<int> NextEllipsisButtonHelperClicked;

        /// <summary>
        /// Column where the next item goes. Each pager method resets it to 0, and every placed item
        /// moves it one to the right, so call order decides the left-to-right order of the row. It
        /// is static and shared by all grids, so only one row can be built at a time.
        /// </summary>
        private static int mg_nColumn;

        /// <summary>
        /// Integer From Class Id
        /// </summary>
        /// <param name="sClassId"></param>
        /// <param name="sPreFix"></param>
        /// <returns></returns>
        /// <remarks>
        /// Internal Helper method
        /// </remarks>
        private static int IntegerFromClassId(string sClassId, string sPreFix)
        {
            // Set Base case
            int sDispValue = -1;

            // is class flagged
            if (sClassId.Length >= sPreFix.Length &&
                sClassId.Substring(0, sPreFix.Length).Equals(sPreFix))
            {
                // get page number
                sDispValue = int.Parse(sClassId.Substring(sPreFix.Length));
            }

            // returned found page number
            return sDispValue;
        }

        /// <summary>
        /// Display Button Clicked Info
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="sPreFix"></param>
        /// <returns></returns>
        /// <remarks>
        /// <para>
        /// This method will return the page number value of the button clicked if the
        /// class has been flagged as such.
        /// </para>
        /// <para>
        /// Use method to parse out information from class field.
        /// </para>
        /// </remarks>
        public static int GetPageFromButton(Object parameter, string sPreFix)
        {
            // parameter must be a Button; any other object makes the as-cast null, and reading
            // ClassId then throws. A ClassId without the prefix gives -1. One whose remainder
            // after the prefix is not a whole number makes int.Parse throw. "pagedButtonRowN" is
            // also the start of "pagedButtonRowNextN", so each handler has to pass the exact
            // prefix its own ClassId was built with.
            return IntegerFromClassId((parameter as Button).ClassId, sPreFix);
        }

        /// <summary>
        /// Wrap In List Item
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="nGridRow"></param>
        /// <param name="sText"></param>
        /// <param name="sClassId"></param>
        /// <param name="options"></param>
        /// <param name="bButton"></param>
        /// <param name="bInvalidLabel"></param>
        /// <remarks>
        /// <para>
        /// This method adds a button or a coloured label holding the text to the next grid column.
        /// </para>
        /// <para>
        /// Use method to line item wrap and flag class for specific required tasks.
        /// </para>
        /// </remarks>
        private static View WrapInListItem(Grid grid, int nGridRow, string sText, string sClassId, PagedListRenderOptionsBase options, bool bButton, bool bInvalidLabel)
        {
            // Returns the placed Button or Label. Callers cast it to Button only when bButton is
            // true.
            View oListItem = null;

            if (bButton == true)
            {
                Button oBtnAnchor = new Button
                {
                    HorizontalOptions = LayoutOptions.Center,
                    HeightRequest = GalreNix.DimRes.ButtonHeight - 10,
                    Text = sText,
                    BackgroundColor = Color.FromRgb(230, 230, 230),
                    TextColor = Color.Black,
                    ClassId = sClassId
                };

                // Every item takes one cell, at column mg_nColumn and row nGridRow, spanning one
                // of each. Nothing already in the grid is removed.
                grid.Children.Add(oBtnAnchor, mg_nColumn, mg_nColumn + 1, nGridRow, nGridRow + 1);
                mg_nColumn++;
                oListItem = oBtnAnchor;
            }

            else
            {
                // Labels get an explicit width that grows with the text: one button height less 10
                // per character. If ButtonHeight were 50, "12" would be 80 wide.
                double dnWidth = GalreNix.DimRes.ButtonHeight - 10;
                dnWidth *= (sText.Length);

                Color vColor = Color.FromRgb(61, 176, 231);
                // bInvalidLabel takes precedence. A single-space text gets the same background as
                // the buttons, and any other label, such as the current page, keeps the first
                // colour.
                if (bInvalidLabel == true)
                {
                    vColor = Color.FromRgb(237, 28, 36);
                }
                else if (sText.Equals(" "))
                {
                    vColor = Color.FromRgb(230, 230, 230);
                }

                Label oLblAnchor = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    WidthRequest = dnWidth,
                    HeightRequest = GalreNix.DimRes.ButtonHeight - 10,
                    Text = sText,
                    BackgroundColor = vColor,
                    TextColor = Color.Black,
                    Margin = new Thickness(0),
                };

                grid.Children.Add(oLblAnchor, mg_nColumn, mg_nColumn + 1, nGridRow, nGridRow + 1);
                mg_nColumn++;
                oListItem = oLblAnchor;

            }

            return oListItem;
        }

        /// <summary>
        /// Display First Button
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="nGridRow"></param>
        /// <param name="list"></param>
        /// <param name="options"></param>
        /// <param name="bButton"></param>
        /// <param name="bInvalidLabel"></param>
        /// <remarks>
        /// <para>
        /// Use method to produce button to navigate to first page.
        /// </para>
        /// <para>
        /// It then fires single click to notify an event fired only in one place instead 
        /// of every button to perform action.
        /// </para>
        /// </remarks>
        private static void First(Grid grid, int nGridRow, IPagedList list, PagedListRenderOptionsBase options, bool bButton=true, bool bInvalidLabel=false)
        {
            // Hidden on page 1 even when DisplayLinkToFirstPage is Always.
            if (list.IsFirstPage)
                return;

            // The text is always "1" and does not use the options' first-page format.
            var oListItem = WrapInListItem(grid, nGridRow, "1", "pagedButtonRowN1", options, bButton, bInvalidLabel);
            if (bButton == true)
            {
                ((Button)oListItem).Clicked += (s, e) =>
                {
                    // The event carries a fixed 1; this button's ClassId is never read.
                    if (FirstButtonHelperClicked != null)
                    {
                        FirstButtonHelperClicked(null, 1);
                    }
                };
            }
        }


        /// <summary>
        /// Display Previous Button
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="nGridRow"></param>
        /// <param name="list"></param>
        /// <param name="options"></param>
        /// <param name="bButton"></param>
        /// <param name="bInvalidLabel"></param>
        /// <remarks>
        /// <para>
        /// Use method to produce button to navigate to previous page.
        /// </para>
        /// <para>
        /// It then fires single click to notify an event fired only in one place instead 
        /// of every button to perform action.
        /// </para>
        /// </remarks>
        private static void Previous(Grid grid, int nGridRow, IPagedList list, PagedListRenderOptionsBase options, bool bButton = true, bool bInvalidLabel = false)
        {
            // The ClassId holds the target page: page 5 gives "pagedButtonPreviousRowN4", and a
            // click raises the event with 4. It is built before the check below, so on page 1 it
            // would hold 0 but is never placed.
            var page = list.PageNumber - 1;
            var text = string.Format(options.LinkToPreviousPageFormat, page);

            string sClassId = "pagedButtonPreviousRowN";
            sClassId += page.ToString("D");

            // This check also applies when the display mode is Always, so no previous item ever
            // appears on page 1.
            if (!list.HasPreviousPage)
                return;

            var oListItem = WrapInListItem(grid, nGridRow, text, sClassId, options, bButton, bInvalidLabel);
            if (bButton == true)
            {
                ((Button)oListItem).Clicked += (s, e) =>
                {
                    // The page is read back from the clicked button's ClassId at click time.
                    int nButtonHelperClicked = GetPageFromButton(s, "pagedButtonPreviousRowN");
                    if (PreviousButtonHelperClicked != null)
                    {
                        // Subscribers get a null sender; the page number is the only data.
                        PreviousButtonHelperClicked(null, nButtonHelperClicked);
                    }
                };
            }
        }


        /// <summary>
        /// Display Individual Page Button
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="nGridRow"></param>
        /// <param name="i"></param>
        /// <param name="list"></param>
        /// <param name="options"></param>
        /// <param name="bButton"></param>
        /// <param name="bInvalidLabel"></param>
        /// <remarks>
        /// <para>
        /// Use method to produce button to navigate to individual page.
        /// </para>
        /// <para>
        /// It then fires single click to notify an event fired only in one place instead 
        /// of every button to perform action.
        /// </para>
        /// <para>
        /// If text is selected page, will not display button, however will produce a label 
        /// with color to mimic button to reduce excess mark ups.
        /// </para>
        /// </remarks>
        private static void Page(Grid grid, int nGridRow, int i, IPagedList list, PagedListRenderOptionsBase options, bool bButton = true, bool bInvalidLabel = false)
        {
            var page = i;
            // When FunctionToDisplayEachPageNumber is set, it replaces LinkToIndividualPageFormat
            // for the text.
            var text = (options.FunctionToDisplayEachPageNumber ??
                        (pageNumber => string.Format(options.LinkToIndividualPageFormat, pageNumber)))(page);

            string sClassId = "pagedButtonRowN";
            sClassId += page.ToString("D");

            // The current page is always a plain label with no ClassId and no handler, even when
            // bInvalidLabel asks for the invalid colour.
            if (i == list.PageNumber)
            {
                WrapInListItem(grid, nGridRow, text, "", options, false, false);
                return;
            }

            var oListItem = WrapInListItem(grid, nGridRow, text, sClassId, options, bButton, bInvalidLabel);
            if (bButton == true)
            {
                ((Button)oListItem).Clicked += (s, e) =>
                {
                    int nButtonHelperClicked = GetPageFromButton(s, "pagedButtonRowN");
                    if (PageButtonHelperClicked != null)
                    {
                        PageButtonHelperClicked(null, nButtonHelperClicked);
                    }
                };
            }
        }

        /// <summary>
        /// Display Next
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="nGridRow"></param>
        /// <param name="list"></param>
        /// <param name="options"></param>
        /// <param name="bButton"></param>
        /// <param name="bInvalidLabel"></param>
        /// <remarks>
        /// <para>
        /// Use method to produce button to navigate to next page.
        /// </para>
        /// <para>
        /// It then fires single click to notify an event fired only in one place instead 
        /// of every button to perform action.
        /// </para>
        /// </remarks>
        private static void Next(Grid grid, int nGridRow, IPagedList list, PagedListRenderOptionsBase options, bool bButton = true, bool bInvalidLabel = false)
        {
            // Targets the page after the current one: page 5 gives "pagedButtonRowNextN6".
            var page = list.PageNumber + 1;
            var text = string.Format(options.LinkToNextPageFormat, page);

            string sClassId = "pagedButtonRowNextN";
            sClassId += page.ToString("D");

            // Nothing is added on the last page, whatever DisplayLinkToNextPage says.
            if (!list.HasNextPage)
                return;

            var oListItem = WrapInListItem(grid, nGridRow, text, sClassId, options, bButton, bInvalidLabel);
            if (bButton == true)
            {
                ((Button)oListItem).Clicked += (s, e) =>
                {
                    int nButtonHelperClicked = GetPageFromButton(s, "pagedButtonRowNextN");
                    if (NextButtonHelperClicked != null)
                    {
                        NextButtonHelperClicked(null, nButtonHelperClicked);
                    }
                };
            }
        }

        /// <summary>
        /// Display Last Button
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="nGridRow"></param>
        /// <param name="list"></param>
        /// <param name="options"></param>
        /// <param name="bButton"></param>
        /// <param name="bInvalidLabel"></param>
        /// <remarks>
        /// <para>
        /// Use method to produce button to navigate to last page.
        /// </para>
        /// <para>
        /// It then fires single click to notify an event fired only in one place instead 
        /// of every button to perform action.
        /// </para>
        /// </remarks>
        private static void Last(Grid grid, int nGridRow, IPagedList list, PagedListRenderOptionsBase options, bool bButton = true, bool bInvalidLabel = false)
        {
            // Targets the final page: with 20 pages the ClassId is "pagedButtonRowLastN20".
            var page = list.PageCount;
            var text = string.Format(options.LinkToLastPageFormat, page);

            string sClassId = "pagedButtonRowLastN";
            sClassId += page.ToString("D");

            // Nothing is added when the current page is already the last.
            if (list.IsLastPage)
                return;

            var oListItem = WrapInListItem(grid, nGridRow, text, sClassId, options, bButton, bInvalidLabel);
            if (bButton == true)
            {
                ((Button)oListItem).Clicked += (s, e) =>
                {
                    int nButtonHelperClicked = GetPageFromButton(s, "pagedButtonRowLastN");
                    if (LastButtonHelperClicked != null)
                    {
                        LastButtonHelperClicked(null, nButtonHelperClicked);
                    }
                };
            }
        }

        /// <summary>
        /// Display Previous Ellipsis Button
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="nGridRow"></param>
        /// <param name="list"></param>
        /// <param name="options"></param>
        /// <param name="firstPageToDisplay"></param>
        /// <param name="bButton"></param>
        /// <param name="bInvalidLabel"></param>
        /// <remarks>
        /// <para>
        /// Use method to produce button to navigate to page ellipsis.
        /// </para>
        /// <para>
        /// It then fires single click to notify an event fired only in one place instead 
        /// of every button to perform action.
        /// </para>
        /// </remarks>
        private static void PreviousEllipsis(Grid grid, int nGridRow, IPagedList list, PagedListRenderOptionsBase options, int firstPageToDisplay, bool bButton = true, bool bInvalidLabel = false)
        {
            // The ellipsis jumps to the page just before the window: a window starting at 8
            // targets 7.
            var page = firstPageToDisplay - 1;

            string sClassId = "pagedButtonRowPreviousElipsisN";
            sClassId += page.ToString("D");

            // Checks only that a previous page exists; callers add this item only when the window
            // starts after page 1.
            if (!list.HasPreviousPage)
                return;

            var oListItem = WrapInListItem(grid, nGridRow, "...", sClassId, options, bButton, bInvalidLabel);
            if (bButton == true)
            {
                ((Button)oListItem).Clicked += (s, e) =>
                {
                    int nButtonHelperClicked = GetPageFromButton(s, "pagedButtonRowPreviousElipsisN");
                    if (PreviousEllipsisButtonHelperClicked != null)
                    {
                        PreviousEllipsisButtonHelperClicked(null, nButtonHelperClicked);
                    }
                };
            }
        }

        /// <summary>
        /// Display Next Ellipsis Button
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="nGridRow"></param>
        /// <param name="list"></param>
        /// <param name="options"></param>
        /// <param name="lastPageToDisplay"></param>
        /// <param name="bButton"></param>
        /// <param name="bInvalidLabel"></param>
        /// <remarks>
        /// <para>
        /// Use method to produce button to navigate to page ellipsis.
        /// </para>
        /// <para>
        /// It then fires single click to notify an event fired only in one place instead 
        /// of every button to perform action.
        /// </para>
        /// </remarks>
        private static void NextEllipsis(Grid grid, int nGridRow, IPagedList list, PagedListRenderOptionsBase options, int lastPageToDisplay, bool bButton = true, bool bInvalidLabel = false)
        {
            // The ellipsis jumps to the page just after the window: a window ending at 12 targets
            // 13.
            var page = lastPageToDisplay + 1;

            string sClassId = "pagedButtonRowNextElipsisN";
            sClassId += page.ToString("D");

            if (!list.HasNextPage)
                return;

            var oListItem = WrapInListItem(grid, nGridRow, "...", sClassId, options, bButton, bInvalidLabel);
            if (bButton == true)
            {
                ((Button)oListItem).Clicked += (s, e) =>
                {
                    int nButtonHelperClicked = GetPageFromButton(s, "pagedButtonRowNextElipsisN");
                    if (NextEllipsisButtonHelperClicked != null)
                    {
                        NextEllipsisButtonHelperClicked(null, nButtonHelperClicked);
                    }
                };
            }
        }


        /// <summary>
        /// PagedList Pager.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="nGridRow"></param>
        /// <param name="list"></param>
        /// <param name="options"></param>
        /// <remarks>
        /// <para>
        /// Use method to produce paging with all available data.
        /// </para>
        /// </remarks>
        public static void PagedListPager(Grid grid, int nGridRow, IPagedList list, PagedListRenderOptionsBase options)
        {
            // Returns before touching the grid or the column counter when paging is off, or when
            // the mode is IfNeeded and there is at most one page.
            if (options.Display == PagedListDisplayMode.Never ||
                (options.Display == PagedListDisplayMode.IfNeeded && list.PageCount <= 1))
                return;

            mg_nColumn = 0;
            var firstPageToDisplay = 1;
            var lastPageToDisplay = list.PageCount;
            var pageNumbersToDisplay = lastPageToDisplay;

            // Narrows the numbered pages to a window of MaximumPageNumbersToDisplay around the
            // current page. With 20 pages and a maximum of 5, page 10 shows 8 to 12. Page 2 would
            // start below 1, so the window is clamped to 1 to 5. Page 19 would end at 21, so it is
            // pulled back to 16 to 20.
            if ((options.MaximumPageNumbersToDisplay != null) && (list.PageCount > options.MaximumPageNumbersToDisplay &&
                options.MaximumPageNumbersToDisplay.HasValue))
            {
                int val = (int)options.MaximumPageNumbersToDisplay;

                // try to get current page in the middle, otherwise
                // as close as we can based on the type of request and the limits
                firstPageToDisplay = list.PageNumber - (val / 2);

                // don't start lower than the lowest page
                if (firstPageToDisplay < 1)
                {
                    firstPageToDisplay = 1;
                }

                pageNumbersToDisplay = val;
                lastPageToDisplay = firstPageToDisplay + pageNumbersToDisplay - 1;

                // if our ending page number is going to past 
                // the maximum page number, go back from the end
                if (lastPageToDisplay > list.PageCount)
                {
                    // Only firstPageToDisplay moves here. lastPageToDisplay keeps the value past
                    // PageCount (21 in the example), which the checks below still read as "no
                    // pages after the window". With an even maximum of 4, page 10 shows 8 to 11:
                    // one more page after the current one than before it.
                    firstPageToDisplay = list.PageCount - val + 1;
                }
            }

            // Items are placed in call order, so this sequence fixes the row: first, previous,
            // ellipsis, page numbers, ellipsis, next, last.
            if (options.DisplayLinkToFirstPage == PagedListDisplayMode.Always ||
                (options.DisplayLinkToFirstPage == PagedListDisplayMode.IfNeeded && firstPageToDisplay > 1))
            {
                First(grid, nGridRow, list, options);
            }

            if (options.DisplayLinkToPreviousPage == PagedListDisplayMode.Always ||
                (options.DisplayLinkToPreviousPage == PagedListDisplayMode.IfNeeded && !list.IsFirstPage))
            {
                Previous(grid, nGridRow, list, options);
            }

            if (options.DisplayLinkToIndividualPages)
            {
                // if there are previous unshown pages, show an ellipsis
                if (options.DisplayEllipsesWhenNotShowingAllPageNumbers)
                {
                    if (firstPageToDisplay > 1)
                    {
                        PreviousEllipsis(grid, nGridRow, list, options, firstPageToDisplay);
                    }
                }

                // Counting from firstPageToDisplay, the window always holds pageNumbersToDisplay
                // numbers.
                var pages = Enumerable.Range(firstPageToDisplay, pageNumbersToDisplay);

                foreach (var i in pages)
                {
                    Page(grid, nGridRow, i, list, options);
                }

                // if there are more pages to display, show an ellipsis
                if (options.DisplayEllipsesWhenNotShowingAllPageNumbers)
                {
                    // Tests the window's actual end rather than lastPageToDisplay, which may still
                    // hold the unshifted value.
                    if (firstPageToDisplay + pageNumbersToDisplay - 1 < list.PageCount)
                    {
                        NextEllipsis(grid, nGridRow, list, options, lastPageToDisplay);
                    }
                }
            }

            if (options.DisplayLinkToNextPage == PagedListDisplayMode.Always ||
                (options.DisplayLinkToNextPage == PagedListDisplayMode.IfNeeded && !list.IsLastPage))
            {
                Next(grid, nGridRow, list, options);
            }

            // When the window reaches PageCount this is false, so IfNeeded hides the last-page
            // item.
            if (options.DisplayLinkToLastPage == PagedListDisplayMode.Always ||
                (options.DisplayLinkToLastPage == PagedListDisplayMode.IfNeeded && lastPageToDisplay < list.PageCount))
            {
                Last(grid, nGridRow, list, options);
            }
        }


        /// <summary>
        /// PagedList Pager.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="nGridRow"></param>
        /// <param name="list"></param>
        /// <param name="nMaxAvailablePages"></param>
        /// <param name="options"></param>
        /// <remarks>
        /// <para>
        /// Use method to produce paging with limitation. This will print out all the page numbers 
        /// however mark out any available numebr of pages to be available. 
        /// </para>
        /// <para>
        /// Anything larger than the available number will be bold and come will error message.
        /// </para>
        /// <para>
        /// Use to give user visual indications what data is available for their permissions.
        /// </para>
        /// </remarks>
        public static void PagedListPagerStartupOnly(Grid grid, int nGridRow, IPagedList list, int nMaxAvailablePages, PagedListRenderOptionsBase options)
        {
            // Uses the same window and order as PagedListPager; only the choice of which items
            // become invalid labels differs.
            if (options.Display == PagedListDisplayMode.Never ||
                (options.Display == PagedListDisplayMode.IfNeeded && list.PageCount <= 1))
                return;

            mg_nColumn = 0;
            var firstPageToDisplay = 1;
            var lastPageToDisplay = list.PageCount;
            var pageNumbersToDisplay = lastPageToDisplay;

            if ((options.MaximumPageNumbersToDisplay != null) && (list.PageCount > options.MaximumPageNumbersToDisplay &&
                options.MaximumPageNumbersToDisplay.HasValue))
            {
                int val = (int)options.MaximumPageNumbersToDisplay;

                // try to get current page in the middle, otherwise
                // as close as we can based on the type of request and the limits
                firstPageToDisplay = list.PageNumber - (val / 2);

                // don't start lower than the lowest page
                if (firstPageToDisplay < 1)
                {
                    firstPageToDisplay = 1;
                }

                pageNumbersToDisplay = val;
                lastPageToDisplay = firstPageToDisplay + pageNumbersToDisplay - 1;

                // if our ending page number is going to past the maximum page number, go back from the end
                if (lastPageToDisplay > list.PageCount)
                {
                    firstPageToDisplay = list.PageCount - val + 1;
                }
            }

            // First, previous and the previous ellipsis are never marked invalid here.
            if (options.DisplayLinkToFirstPage == PagedListDisplayMode.Always ||
                (options.DisplayLinkToFirstPage == PagedListDisplayMode.IfNeeded && firstPageToDisplay > 1))
            {
                First(grid, nGridRow, list, options);
            }

            if (options.DisplayLinkToPreviousPage == PagedListDisplayMode.Always ||
                (options.DisplayLinkToPreviousPage == PagedListDisplayMode.IfNeeded && !list.IsFirstPage))
            {
                Previous(grid, nGridRow, list, options);
            }

            if (options.DisplayLinkToIndividualPages)
            {
                // if there are previous unshown pages, show an ellipsis
                if (options.DisplayEllipsesWhenNotShowingAllPageNumbers)
                {
                    if (firstPageToDisplay > 1)
                    {
                        PreviousEllipsis(grid, nGridRow, list, options, firstPageToDisplay);
                    }
                }

                var pages = Enumerable.Range(firstPageToDisplay, pageNumbersToDisplay);

                foreach (var i in pages)
                {
                    // Pages above nMaxAvailablePages become invalid labels with no click handler.
                    // With nMaxAvailablePages of 3 and a window of 1 to 5, pages 4 and 5 are
                    // labels. The current page stays a plain label either way.
                    if (i <= nMaxAvailablePages)
                    {
                        Page(grid, nGridRow, i, list, options);
                    }
                    else
                    {
                        Page(grid, nGridRow, i, list, options, false, true);
                    }
                }

                // if there are more pages to display, show an ellipsis
                if (options.DisplayEllipsesWhenNotShowingAllPageNumbers)
                {
                    if (firstPageToDisplay + pageNumbersToDisplay - 1 < list.PageCount)
                    {
                        // The ellipsis becomes an invalid label when the window already ends
                        // beyond the permitted pages, since the page it jumps to is higher still.
                        if (lastPageToDisplay > nMaxAvailablePages)
                        {
                            NextEllipsis(grid, nGridRow, list, options, lastPageToDisplay, false, true);
                        }
                        else
                        {
                            NextEllipsis(grid, nGridRow, list, options, lastPageToDisplay);
                        }
                    }
                }
            }

            if (options.DisplayLinkToNextPage == PagedListDisplayMode.Always ||
                (options.DisplayLinkToNextPage == PagedListDisplayMode.IfNeeded && !list.IsLastPage))
            {
                // On page 3 with a limit of 3, the next page is 4, so "next" becomes an invalid
                // label.
                if ((list.PageNumber + 1) > nMaxAvailablePages)
                {
                    Next(grid, nGridRow, list, options, false, true);
                }
                else
                {
                    Next(grid, nGridRow, list, options);
                }
            }

            if (options.DisplayLinkToLastPage == PagedListDisplayMode.Always ||
                (options.DisplayLinkToLastPage == PagedListDisplayMode.IfNeeded && lastPageToDisplay < list.PageCount))
            {
                // Judged on the total page count, since this item targets the final page.
                if (list.PageCount > nMaxAvailablePages)
                {
                    Last(grid, nGridRow, list, options, false, true);
                }
                else
                {
                    Last(grid, nGridRow, list, options);
                }
            }
        }


        /// <summary>
        /// Quick PagedList Pager.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="nGridRow"></param>
        /// <param name="list"></param>
        /// <param name="options"></param>
        /// <remarks>
        /// <para>
        /// Use method to produce paging with all available data.
        /// </para>
        /// </remarks>
        public static void PagedListQuickPager(Grid grid, int nGridRow, IPagedList list, PagedListRenderOptionsBase options)
        {
            // Builds the same row as PagedListPager, with the same window, order and display
            // rules.
            if (options.Display == PagedListDisplayMode.Never ||
                (options.Display == PagedListDisplayMode.IfNeeded && list.PageCount <= 1))
                return;

            mg_nColumn = 0;
            var firstPageToDisplay = 1;
            var lastPageToDisplay = list.PageCount;
            var pageNumbersToDisplay = lastPageToDisplay;

            if ((options.MaximumPageNumbersToDisplay != null) && (list.PageCount > options.MaximumPageNumbersToDisplay &&
                options.MaximumPageNumbersToDisplay.HasValue))
            {
                int val = (int)options.MaximumPageNumbersToDisplay;

                // try to get current page in the middle, otherwise
                // as close as we can based on the type of request and the limits
                firstPageToDisplay = list.PageNumber - (val / 2);

                // don't start lower than the lowest page
                if (firstPageToDisplay < 1)
                {
                    firstPageToDisplay = 1;
                }

                pageNumbersToDisplay = val;
                lastPageToDisplay = firstPageToDisplay + pageNumbersToDisplay - 1;

                // if our ending page number is going to past 
                // the maximum page number, go back from the end
                if (lastPageToDisplay > list.PageCount)
                {
                    firstPageToDisplay = list.PageCount - val + 1;
                }
            }

            if (options.DisplayLinkToFirstPage == PagedListDisplayMode.Always ||
                (options.DisplayLinkToFirstPage == PagedListDisplayMode.IfNeeded && firstPageToDisplay > 1))
            {
                First(grid, nGridRow, list, options);
            }

            if (options.DisplayLinkToPreviousPage == PagedListDisplayMode.Always ||
                (options.DisplayLinkToPreviousPage == PagedListDisplayMode.IfNeeded && !list.IsFirstPage))
            {
                Previous(grid, nGridRow, list, options);
            }

            if (options.DisplayLinkToIndividualPages)
            {
                // if there are previous unshown pages, show an ellipsis
                if (options.DisplayEllipsesWhenNotShowingAllPageNumbers)
                {
                    if (firstPageToDisplay > 1)
                    {
                        PreviousEllipsis(grid, nGridRow, list, options, firstPageToDisplay);
                    }
                }

                var pages = Enumerable.Range(firstPageToDisplay, pageNumbersToDisplay);

                foreach (var i in pages)
                {
                    Page(grid, nGridRow, i, list, options);
                }

                // if there are more pages to display, show an ellipsis
                if (options.DisplayEllipsesWhenNotShowingAllPageNumbers)
                {
                    if (firstPageToDisplay + pageNumbersToDisplay - 1 < list.PageCount)
                    {
                        NextEllipsis(grid, nGridRow, list, options, lastPageToDisplay);
                    }
                }
            }

            if (options.DisplayLinkToNextPage == PagedListDisplayMode.Always ||
                (options.DisplayLinkToNextPage == PagedListDisplayMode.IfNeeded && !list.IsLastPage))
            {
                Next(grid, nGridRow, list, options);
            }

            if (options.DisplayLinkToLastPage == PagedListDisplayMode.Always ||
                (options.DisplayLinkToLastPage == PagedListDisplayMode.IfNeeded && lastPageToDisplay < list.PageCount))
            {
                Last(grid, nGridRow, list, options);
            }
        }
    }
}
