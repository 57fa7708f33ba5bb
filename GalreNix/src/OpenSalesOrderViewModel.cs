/*
 * Lists open sales orders for a date range and search text in a Telerik load-on-demand grid, ten
 * rows per request, and shows the lines and total of a chosen order in a popup. ItemCount stores
 * the search text it applies and the total row count; LoadOrderHistoryList then pages through
 * GetOpenSalesOrder until loadedItemCount reaches that total. Search, Clear and an emptied search
 * box all recount, reset currentCount and loadedItemCount, and build a new collection. Update
 * first fetches the SalesOrder and SalesOrderItem tables from the server, then searches again.
 */
using GalreNix.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Telerik.XamarinForms.Common;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    public class OpenSalesOrderViewModel : BaseViewModel
    {
        /// <summary>
        /// Set only on Android, so it stays null on other platforms.
        /// </summary>
        IFirebaseAnalytics eventTracker;
        string viewModelName = "";
        /// <summary>
        /// Pages requested so far; the next page starts at currentCount * batchCount.
        /// </summary>
        int currentCount;
        /// <summary>
        /// Row count for the applied filter, set by ItemCount; paging stops once loadedItemCount
        /// reaches it.
        /// </summary>
        int totalIitemCount;
        /// <summary>
        /// Rows received so far in the current listing.
        /// </summary>
        int loadedItemCount;
        /// <summary>
        /// Fetched by UpdateExecute in this order: SalesOrder first, then SalesOrderItem.
        /// </summary>
        readonly GenericItem[] openOrderTables = { new SalesOrder(), new SalesOrderItem() };
        int batchCount = 10;

        int totalBaseItemCount;
        Radius360XQuery objRadius360XQuery;

        public OpenSalesOrderViewModel()
        {
            try
            {
                viewModelName = "OpenSalesOrderViewModel";

                if (Device.RuntimePlatform == "Android")
                {
                    eventTracker = DependencyService.Get<IFirebaseAnalytics>();
                    eventTracker.SetScreenName("SubmitOrderScreen");
                }
                SetDynamicProperty(EnumMenu.OpenSalesOrder.ToString(), EnumGridName.OpenSalesOrderGrid.ToString(), EnumGridName.OpenSalesOrderDetailGrid.ToString());
                objRadius360XQuery = new Radius360XQuery();
                // SetDate and the query object must exist before ItemCount, which reads FromDate
                // and ToDate. ItemCount must run before the collection is built, because the first
                // request compares loadedItemCount with totalIitemCount.
                SetDate();
                OrderGrid_SelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>((e) => OrderGrid_SelectionChangedExecute(e));
                ItemCount();
                OpenOrderList = new LoadOnDemandCollection<Radius360XQuery.OrderHistory>(LoadOrderHistoryList);
                OrderHistoryClosePopupCommand = new Command(() => { OrderHistoryClosePopupExecute(); });
                ViewPdfCommand = new Command(() => { ViewPdfExecute(); });
                OpenCalendarCommand = new Command(() => { OpenCalendarExecute(); });
                DatePickerCancelCommand = new Command(() => { DatePickerCancelExecute(); });
                UpdateCommand = new Command(() => { UpdateExecute(); });
                SearchBtnCommand = new Command(() => { SearchBtnExecute(); });
                ClearBtnCommand = new Command(() => { ClearBtnExecute(); });
                FromDateOpenCalendarCommand = new Command(() => { FromDateOpenCalendarExecute(); });
                ToDateOpenCalendarCommand = new Command(() => { ToDateOpenCalendarExecute(); });
            }
            catch (Exception x)
            {
                // A failure is logged, not thrown, so any step after the failing one is left
                // unset.
                BaseViewModel.AppErrorLogs(x, viewModelName, ErrorViews.mSubmittedOrderViewModel);
            }
        }

        void SetDate()
        {
            // FromDate keeps the current time of day. ToDate is tomorrow at midnight, which the
            // queries widen to the end of that day.
            FromDate = DateTime.Now.AddDays(-30);
            ToDate = DateTime.Now.AddDays(1).Date;
            FDate = FromDate.ToString("MM/dd/yyyy");
            TDate = ToDate.ToString("MM/dd/yyyy");
            MaximumDate = DateTime.Now.AddDays(365);
            MinimumDate = DateTime.Now.AddDays(-30);
        }

        async void OrderGrid_SelectionChangedExecute(DataGridSelectionChangedEventArgs e)
        {
            try
            {
                await Task.Delay(500);
                ResubmitVisible = false;
                // A null AddedItems ends here, and so does an empty one through the count check
                // below, with the popup left as it is.
                if (e.AddedItems == null)
                    return;
                if (e.AddedItems != null && e.AddedItems.Count() > 0)
                {
                    PopupOrderHistoryDetailIsOpen = true;
                    // Total is cleared first because the OrderList setter only sums a non-empty
                    // list. Without this, an order with no lines would show the previous order's
                    // total.
                    Total = 0;
                    OrderList = new ObservableCollection<Radius360XQuery.Order>();
                    OrderHistory = new Radius360XQuery.OrderHistory();
                    OrderHistory =e.AddedItems.FirstOrDefault() as Radius360XQuery.OrderHistory;
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // The detail query runs on the main thread, and the OrderList setter then
                        // sets Total from the lines' TotalPrice.
                        OrderList = new ObservableCollection<Radius360XQuery.Order>(objRadius360XQuery.SubmittedOrderDetail(OrderHistory.SalesOrder_Id));
                    });
                }
            }
            catch (Exception x)
            {
                AppErrorLogs(x, ErrorViews.vSubmittedOrderViewModel, ErrorViews.mOrderHistoryGrid_SelectionChangedExecute);
            }
        }

        void ItemCount()
        {
            var sDate = FromDate;
            // For a ToDate at midnight this is the last tick before the next midnight, so the
            // whole ToDate day is included.
            var eDate = ToDate.AddDays(1).AddTicks(-1);
            // The text is captured here, so typing alone does not change the filter that paging
            // uses; only a recount applies new text.
            appliedSearchText = ProductSearchBarText;
            // Called with start 0, count 0 and the last argument true. The number of rows it
            // returns becomes the total that ends paging.
            totalIitemCount = objRadius360XQuery.GetOpenSalesOrder(0, 0, appliedSearchText, sDate, eDate, true).Count();
        }

        void DatePickerCancelExecute()
        {
            IsOpenCalander = false;
        }

        void SearchBtnExecute()
        {
            // Without the counter reset, the new collection would resume at the old offset or stop
            // at once.
            OpenOrderList.Clear();
            ItemCount();
            loadedItemCount = 0;
            currentCount = 0;
            OpenOrderList = new LoadOnDemandCollection<Radius360XQuery.OrderHistory>(LoadOrderHistoryList);
        }
 
        void ClearBtnExecute()
        {
            OpenOrderList.Clear();
            SetDate();
            // Setting empty text runs the setter's ClearExecute, which recounts with the reset
            // dates and rebuilds the list.
            ProductSearchBarText = string.Empty;
        }

        void ClearExecute()
        {
            // Same reload as SearchBtnExecute, without clearing the old collection first.
            ItemCount();
            loadedItemCount = 0;
            currentCount = 0;
            OpenOrderList = new LoadOnDemandCollection<Radius360XQuery.OrderHistory>(LoadOrderHistoryList);
        }

        void ToDateOpenCalendarExecute()
        {
            IsOpenToDateCalander = !IsOpenToDateCalander;
        }

        void FromDateOpenCalendarExecute()
        {
            IsOpenFromDateCalander = !IsOpenFromDateCalander;
        }

        async void UpdateExecute()
        {
            // Unsubscribing first keeps a single handler however often Update is pressed. When the
            // message arrives, the handler unsubscribes and runs ClearBtnExecute.
            MessagingCenter.Unsubscribe<string, string>("SubmittedOrderViewModel", "SubmittedOrderViewModelMsg");
            MessagingCenter.Subscribe<string, string>("SubmittedOrderViewModel", "SubmittedOrderViewModelMsg", (sender, arg) =>
            {
                UnSubscribeCenter();
                ClearBtnExecute();
            });
            // Without a connection nothing is fetched and the list is not reloaded, but the
            // subscription above stays.
            if (Radius360XGlobal.IsConnection())
            {
                App.ResetTimer();
                await Task.Delay(5);
                IsLoadingMoreItems = true;

                // Tables are fetched one after another. A null or empty response skips
                // ModifiedDate_Reset for that table.
                foreach (var target_table in openOrderTables)
                {
                    MessagingCenter.Send<string>("PENDINGSTATUS", "pending");
                    var jsonString = await HttpClientController.HTTP_GET(target_table.m_sAPITableName, target_table.m_sRadiusSyncTableName);
                    if (jsonString != null && jsonString.Length > 0)
                    {
                        HttpClientController.ModifiedDate_Reset(target_table.m_sTableName, jsonString, "Open Order Count: ");
                    }
                }
                await Task.Delay(1);
                App.ResetTimer();
                IsLoadingMoreItems = false;

                SearchBtnExecute();
            }
        }
        void OpenCalendarExecute()
        {
            IsOpenCalander = !IsOpenCalander;
        }
        public LoadOnDemandCollection<Radius360XQuery.OrderHistory> OpenOrderList
        {
            get { return openOrderList; }
            set { SetProperty(ref openOrderList, value); }
        }
        public Radius360XQuery.OrderHistory OrderHistory
        {
            get { return orderHistory; }
            set { SetProperty(ref orderHistory, value); }
        }
        public ObservableCollection<Radius360XQuery.Order> OrderList
        {
            get { return orderList; }
            set
            {
                SetProperty(ref orderList, value);
                try
                {
                    // Lines priced 12.5 and 7.5 give a Total of 20. A null or empty list leaves
                    // Total unchanged.
                    if (value  != null && value.Count() > 0)
                    {
                        Total = OrderList.Sum(x => x.TotalPrice);
                    }
                }
                catch (Exception x)
                {
                    BaseViewModel.AppErrorLogs(x, ErrorViews.vSubmittedOrderViewModel, ErrorViews.mOrderList);
                }
            }
        }
        public double Total
        {
            get { return total; }
            set { SetProperty(ref total, value); }
        }
        public bool PopupOrderHistoryDetailIsOpen
        {
            get { return popupOrderHistoryDetailIsOpen; }
            set
            {
                SetProperty(ref popupOrderHistoryDetailIsOpen, value);
            }
        }
        public bool IsOpenCalander
        {
            get { return isOpenCalander; }
            set { SetProperty(ref isOpenCalander, value); }
        }
        public bool ResubmitVisible
        {
            get { return resubmitVisible; }
            set { SetProperty(ref resubmitVisible, value); }
        }
        public bool IsOpenFromDateCalander
        {
            get { return isOpenFromDateCalander; }
            set { SetProperty(ref isOpenFromDateCalander, value); }
        }
        public bool IsOpenToDateCalander
        {
            get { return isOpenToDateCalander; }
            set { SetProperty(ref isOpenToDateCalander, value); }
        }
        public DateTime FromDate
        {
            get { return fromDate; }
            // Keeps FDate in MM/dd/yyyy form in step with each new FromDate.
            set { SetProperty(ref fromDate, value); FDate = value.ToString("MM/dd/yyyy"); }
        }
        public string FDate
        {
            get { return fDate; }
            set { SetProperty(ref fDate, value); }
        }
        public DateTime ToDate
        {
            get { return toDate; }
            set { SetProperty(ref toDate, value); TDate = value.ToString("MM/dd/yyyy"); }
        }
        public string TDate
        {
            get { return tDate; }
            set { SetProperty(ref tDate, value); }
        }

        string productSearchBarText = string.Empty;
        /// <summary>
        /// The text last applied by ItemCount; paging reads this, not productSearchBarText.
        /// </summary>
        string appliedSearchText = string.Empty;
        public string ProductSearchBarText
        {
            get
            {
                return productSearchBarText;
            }

            set
            {
                SetProperty(ref productSearchBarText, value);
                try
                {
                    // Only an empty value reloads, which shows the unfiltered list for the current
                    // dates. Other text waits for Search.
                    if (string.IsNullOrEmpty(value))
                    {
                        ClearExecute();
                    }
                }
                catch (Exception x)
                {
                    AppErrorLogs(x, ErrorViews.vAllProductViewModel, ErrorViews.mProductSearchBarText);
                }
            }
        }
        public Command OrderGrid_SelectionChangedCommand { get; set; }
        public Command OrderHistoryClosePopupCommand { get; set; }
        public Command ViewPdfCommand { get; set; }
        public Command OpenCalendarCommand { get; set; }
        public Command DatePickerCancelCommand { get; set; }
        public Command UpdateCommand { get; set; }
        public Command SearchBtnCommand { get; set; }
        public Command ClearBtnCommand { get; set; }
        public Command FromDateOpenCalendarCommand { get; set; }
        public Command ToDateOpenCalendarCommand { get; set; }
        void OrderHistoryClosePopupExecute()
        {
            PopupOrderHistoryDetailIsOpen = false;
        }

        async void ViewPdfExecute()
        {
            try
            {
                // The popup is closed before the PDF page for the current OrderHistory is pushed.
                PopupOrderHistoryDetailIsOpen = false;
                await App.Current.MainPage.Navigation.PushAsync(new SubmittedOrderPdfView(OrderHistory));
            }
            catch (Exception x)
            {
                BaseViewModel.AppErrorLogs(x, viewModelName, ErrorViews.mViewPdfExecute);
            }
        }


        Radius360XQuery.OrderHistory orderHistory = new Radius360XQuery.OrderHistory();
        ObservableCollection<Radius360XQuery.Order> orderList = new ObservableCollection<Radius360XQuery.Order>();
        ObservableCollection<Radius360XQuery.OrderHistory> openOrderListDB = new ObservableCollection<Radius360XQuery.OrderHistory>();
        LoadOnDemandCollection<Radius360XQuery.OrderHistory> openOrderList;
        System.Collections.IEnumerable LoadOrderHistoryList(CancellationToken arg)
        {
            IEnumerable<Radius360XQuery.OrderHistory> result = null;
            try
            {
                // Null tells the collection nothing is left. With 23 matching rows, the first
                // three calls return 10, 10 and 3 rows, loadedItemCount reaches 23, and the fourth
                // call returns null.
                if (loadedItemCount >= totalIitemCount) return null;


                int start = 0;
                if (currentCount > 0)
                {
                    // On the third request currentCount is 2, so start is 20.
                    start = currentCount * batchCount;
                }
                var sDate = FromDate;
                var eDate = ToDate.AddDays(1).AddTicks(-1);
                result = objRadius360XQuery.GetOpenSalesOrder(start, batchCount, appliedSearchText, sDate, eDate, false);
                // A full page adds batchCount; a short page adds its actual size.
                if (result != null && batchCount == result.Count())
                {
                    loadedItemCount += batchCount;

                }
                else
                {
                    loadedItemCount += result.Count();
                }

                if (start == 0 && result != null)
                {
                    // The first row of the first page is flagged IsSubmittedOrderLast.
                    result.FirstOrDefault().IsSubmittedOrderLast = true;
                }
                // Counts requests, not rows, so it advances even after a short page.
                currentCount++;
                // Posts a log entry and a half-second wait to the main thread. The page is
                // returned without waiting for them.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    Logger.LogInfo("SubmittedOrderViewModel", "LoadOrderHistoryList await Task.Delay(500);");
                    await Task.Delay(500);
                });
            }
            catch (Exception x)
            {
                // The error is logged and whatever result was read before it is returned.
                BaseViewModel.AppErrorLogs(x, viewModelName, ErrorViews.mLoadOrderHistoryList);
            }

            return result;
        }
        double total;
        bool popupOrderHistoryDetailIsOpen;
        bool isOpenCalander, resubmitVisible, isOpenFromDateCalander, isOpenToDateCalander;
        DateTime fromDate;
        string fDate;
        DateTime toDate;
        string tDate;
    }
}
