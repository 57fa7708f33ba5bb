/*
 * Backs a paged grid of transfer orders with search, clear and a detail popup. A count-mode query
 * fixes how many rows the current search text yields. The load-on-demand collection then pulls
 * batches of ten through LoadTrfOrderList until that count is reached. Pressing search, or
 * emptying the search text, recounts, resets the paging counters and rebuilds the collection, so
 * loading restarts at offset zero. Selecting a grid row opens the popup, loads that order's lines
 * and sums their prices into Total.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Telerik.XamarinForms.Common;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

using static GalreNix.Radius360XQuery;



namespace GalreNix
{
    public class TransferViewModel : BaseViewModel
    {
        /// <summary>
        /// Number of batches already requested; multiplied by batchCount to get the next offset.
        /// </summary>
        private int currentCount;
        private int batchCount = 10;
        /// <summary>
        /// Total rows for appliedSearchText; paging stops once loadedItemCount reaches it.
        /// </summary>
        private int itemCount;
        private int loadedItemCount;
        private Radius360XQuery objRadius360XQuery;
        private string viewModel = string.Empty;
        private string productSearchBarText = string.Empty;
        /// <summary>
        /// Search text captured by ItemCount, so every batch uses the same filter as the count even
        /// while the search bar is being edited.
        /// </summary>
        private string appliedSearchText = string.Empty;
        private LoadOnDemandCollection<OrderHistory> trfOrderList;
        private ObservableCollection<Order> trfOrderItems = new ObservableCollection<Order>();
        private bool popupOrderHistoryDetailIsOpen;
        private double total;


        #region Construtor
        public TransferViewModel()
        {
            try
            {

                objRadius360XQuery = new Radius360XQuery();
                viewModel = "LoaderTransferViewModel";
                // Must run before the collection is built so itemCount and appliedSearchText are
                // set before the first load request.
                ItemCount();
                // The collection calls LoadTrfOrderList whenever the grid needs more rows, using
                // the search text in effect when the list was last built.
                TrfOrderList = new LoadOnDemandCollection<OrderHistory>(LoadTrfOrderList);
                SearchBtnCommand = new Command(() => {
                    SearchBtnExecute();
                });

                ClearBtnCommand = new Command(() => {
                    ClearBtnExecute();
                });

                TrfOrderDetailsClosePopupCommand = new Command(() => {
                    TrfOrderDetailsClosePopupExecute();
                });

                TrfOrderGrid_SelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>((e) => {
                    TrfOrderGrid_SelectionChangedExecute(e);
                });
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, viewModel, "LoaderTransferViewModel", "");
            }


        }

        private void TrfOrderDetailsClosePopupExecute()
        {
            PopupOrderHistoryDetailIsOpen = false;
        }

        private async void TrfOrderGrid_SelectionChangedExecute(DataGridSelectionChangedEventArgs e)
        {
            try {


                // Waits half a second before reading the selection.
                await Task.Delay(500);

                // A change with no added rows, such as a pure deselection, leaves the popup and
                // details untouched.
                if (e.AddedItems == null)
                {
                    return;
                }

                if (e.AddedItems != null && e.AddedItems.Count() > 0)
                {
                    PopupOrderHistoryDetailIsOpen = true;
                    OrderHistory obj_OrderHistory = new OrderHistory();
                    // Only the first added row is used.
                    obj_OrderHistory = e.AddedItems.FirstOrDefault() as OrderHistory;
                    Device.BeginInvokeOnMainThread(() => {
                        // Detail lines and their total are replaced on the main thread, where the
                        // bound collection and Total change.
                        TrfOrderItems = new ObservableCollection<Order>(objRadius360XQuery.GetTrfOrderDetail(obj_OrderHistory.SalesOrder_Id));

                        // Total is the plain sum of TotalPrice, e.g. lines of 2.5 and 4 give 6.5.
                        Total = TrfOrderItems.Sum(x => x.TotalPrice);
                    });
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSubmittedOrderViewModel, ErrorViews.mOrderHistoryGrid_SelectionChangedExecute, "");
            }
        }




        #endregion Construtor

        #region Properties


        public string ProductSearchBarText
        {
            set
            {
                // The value is stored first so that RefreshTrfOrderList, through ItemCount, picks
                // up the new empty text.
                SetProperty(ref productSearchBarText, value);

                try
                {
                    // Only clearing the text reloads; non-empty text waits for the search button.
                    if (string.IsNullOrEmpty(value))
                    {
                        RefreshTrfOrderList();
                    }
                }
                catch (Exception ex)
                { AppErrorLogs(ex, viewModel, "ProductSearchBarText", ""); }
            }
            get
            {
                return productSearchBarText;
            }
        }


        public LoadOnDemandCollection<OrderHistory> TrfOrderList
        {
            set
            {
                SetProperty(ref trfOrderList, value);
            }
            get
            {
                return trfOrderList;
            }
        }



        public ObservableCollection<Order> TrfOrderItems
        {
            set { SetProperty(ref trfOrderItems, value); }
            get
            {

                return trfOrderItems;
            }
        }




        public Boolean PopupOrderHistoryDetailIsOpen
        {
            set { SetProperty(ref popupOrderHistoryDetailIsOpen, value); }
            get
            {
                return popupOrderHistoryDetailIsOpen;
            }
        }



        public double Total
        {
            set { SetProperty(ref total, value); }
            get
            {

                return total;
            }
        }



        #endregion Properties

        #region Command


        public Command SelectionChangedCommand { get; set; }
        public Command SearchBtnCommand { get; set; }
        public Command ClearBtnCommand { get; set; }
        public Command TrfOrderGrid_SelectionChangedCommand { get; set; }
        public Command TrfOrderDetailsClosePopupCommand { get; set; }
        #endregion Command

        private void SearchBtnExecute()
        {
            TrfOrderList.Clear();
            ItemCount();
            // Counters are zeroed before the new collection exists, so its first request starts at
            // offset 0.
            loadedItemCount = 0;
            currentCount = 0;
            TrfOrderList = new LoadOnDemandCollection<OrderHistory>(LoadTrfOrderList);
        }

        private void ClearBtnExecute()
        {
            // Goes through the property rather than the field so the empty-text branch reloads the
            // unfiltered list.
            ProductSearchBarText = string.Empty;

        }

        private void RefreshTrfOrderList()
        {
            // Skips clearing when no list exists yet.
            if (TrfOrderList != null)
            {
                TrfOrderList.Clear();
            }
            ItemCount();
            loadedItemCount = 0;
            currentCount = 0;
            TrfOrderList = new LoadOnDemandCollection<OrderHistory>(LoadTrfOrderList);
        }

        void ItemCount()
        {
            appliedSearchText = ProductSearchBarText;
            // Count-mode call with zero offset and size; only the number of returned rows is kept.
            itemCount = objRadius360XQuery.GetTrfOrder(0, 0, appliedSearchText, true).Count();
        }

        IEnumerable LoadTrfOrderList(CancellationToken arg)
        {
            IEnumerable<OrderHistory> listOfItems = null;
            try
            {
                // Once every counted row is loaded, null is returned instead of another batch.
                if (loadedItemCount >= this.itemCount)
                {
                    return null;
                }

                var currentPos = 0;

                // Offset is batches so far times ten, e.g. the third request has currentCount 2
                // and starts at 20.
                if (currentCount > 0)
                {
                    currentPos = currentCount * batchCount;
                }

                listOfItems = objRadius360XQuery.GetTrfOrder(currentPos, batchCount, appliedSearchText, false);

                // A full batch adds 10; a short batch adds its actual size. With 24 rows, the
                // third call returns 4, loadedItemCount reaches 24, and the next call returns
                // null.
                if (listOfItems != null && batchCount == listOfItems.Count())
                {
                    loadedItemCount += batchCount;
                }
                else
                {
                    loadedItemCount += listOfItems.Count();
                }

                // Only the first row of the first batch gets IsSubmittedOrderLast set.
                if (currentPos == 0 && listOfItems != null)
                {
                    listOfItems.FirstOrDefault().IsSubmittedOrderLast = true;
                }

                // Advances after every batch, including a short final one.
                currentCount++;

                // The queued log and delay run later on the main thread and do not hold back the
                // returned batch.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    Logger.LogInfo("SubmittedOrderViewModel", "LoadOrderHistoryList await Task.Delay(500);");
                    await Task.Delay(500);
                });




            }
            catch (Exception ex)
            {
                // After an error, whatever listOfItems holds at that point is returned.
                AppErrorLogs(ex, viewModel, "LoadTrfOrderList", "");
            }

            return listOfItems;
        }
    }
}
