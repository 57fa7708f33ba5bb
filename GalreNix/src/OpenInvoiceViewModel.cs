/*
 * Backs the open-invoice grid. Invoices are paged in batches into a load-on-demand collection, and
 * every loaded row is also kept in invoiceListDB so sorting reorders rows in memory without a new
 * query. Search and clear re-count the matching rows and rebuild the collection from the first
 * page. Selecting a row opens a detail popup with its line items and total, from which the invoice
 * form can be pushed. UpdateExecute syncs a fixed list of tables with the server, one after
 * another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GalreNix.Interfaces;
using Telerik.XamarinForms.Common;
using Telerik.XamarinForms.Common.Data;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    public class OpenInvoiceViewModel : BaseViewModel
    {
        private Radius360XQuery objRadius360XQuery;
        private IFirebaseAnalytics eventTracker;
        /// <summary>
        /// Page size for LoadInvoiceHistoryList; the skip for each page is a multiple of it.
        /// </summary>
        private int batchCount = 10;
        /// <summary>
        /// Number of pages fetched so far; it is reset to 0 whenever the list is rebuilt.
        /// </summary>
        private int currentCount;
        /// <summary>
        /// Total number of rows that match appliedSearchText, set by GetItemCount. Paging stops
        /// once loadedItemCount reaches it.
        /// </summary>
        private int itemCount;
        private int loadedItemCount;
        /// <summary>
        /// Tables that UpdateExecute syncs, processed in this array order.
        /// </summary>
        private GenericItem[] invoiceTables = new GenericItem[] { new SalesOrder(), new SalesOrderItem(), new SalesOrderLocal(), new SalesOrderItemLocal(), new Route(), new Stop(), new StopDocument(), new Invoices(), new InvoiceItems(), new InvoiceStop(), new InvoiceImage(), new Collection(), new CollectionDistribution(), new CreditMemo(), new CreditMemoLineItem() };
        /// <summary>
        /// Every invoice loaded so far, in load order; OnSortingChanged sorts from this list rather
        /// than querying again.
        /// </summary>
        private ObservableCollection<Radius360XQuery.Invoice> invoiceListDB = new ObservableCollection<Radius360XQuery.Invoice>();
        private string invoiceSearchBarText = string.Empty;
        /// <summary>
        /// Snapshot of the search text taken by GetItemCount, so later pages keep the same filter
        /// while the user edits the search bar.
        /// </summary>
        private string appliedSearchText = string.Empty;
        private ObservableCollection<InvoiceItemDetail> invoiceItems;
        private double total;
        private LoadOnDemandCollection<Radius360XQuery.Invoice> invoiceList;
        private ObservableCollection<Invoices> invoices = new ObservableCollection<Invoices>();
        private readonly string driverId;
        /// <summary>
        /// Passes a null driverId, which selects invoices without a driver filter.
        /// </summary>
        public OpenInvoiceViewModel() : this(null)
        {
        }

        /// <summary>
        /// The invoices of driverId's stops (the driver's Invoice screen); all of them when null.
        /// </summary>
        protected OpenInvoiceViewModel(string driverId)
        {
            this.driverId = driverId;
            // Any failure is logged, and the commands not yet assigned stay null.
            try
            {
                objRadius360XQuery = new Radius360XQuery();
                if (Device.RuntimePlatform == Device.Android)
                {
                    // eventTracker is assigned only on Android, so every later use is guarded by
                    // the same platform check.
                    eventTracker = DependencyService.Get<IFirebaseAnalytics>();
                    eventTracker.SetScreenName("InvoiceView");
                }
                Radius360XGlobal.IsRmInvoice = false;
                SetDynamicProperty(EnumMenu.OpenInvoice.ToString(), EnumGridName.OpenInvoiceGrid.ToString(), EnumGridName.OpenInvoiceDetailGrid.ToString());
                SearchBtnCommand = new Command(() => { SearchBtnExecute(); });
                ClearBtnCommand = new Command(() => { ClearBtnExecute(); });
                currentCount = 0;
                // Must run before the collection is created: LoadInvoiceHistoryList stops as soon
                // as loadedItemCount reaches itemCount, so a count of 0 ends paging at once.
                GetItemCount();
                InvoiceList = new LoadOnDemandCollection<Radius360XQuery.Invoice>(LoadInvoiceHistoryList);
                SelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>(SelectionChangedExecute);
                SortingChangedCommand = new Command<NotifyCollectionChangedEventArgs>(OnSortingChanged);
                InvoieItemClosePopupCommand = new Command(InvoieItemClosePopupExecute);
                ViewPdfCommand = new Command(ViewPdfCommandExecute);
                UpdateCommand = new Command(() => { UpdateExecute(); });
            }
            catch (Exception xAP002)
            {
                AppErrorLogs(xAP002, ErrorViews.vOpenInvoiceViewModel, ErrorViews.mOpenInvoiceViewModel);
            }
        }

        private void GetItemCount()
        {
            appliedSearchText = InvoiceSearchBarText;
            // The call with true and a zero skip and take is used here only for its Count(),
            // giving the total number of rows for the applied filter.
            itemCount = objRadius360XQuery.Invoices(0, 0, appliedSearchText, true, driverId).Count();
        }

        public string InvoiceSearchBarText
        {
            get { return invoiceSearchBarText; }
            set
            {
                SetProperty(ref invoiceSearchBarText, value, nameof(InvoiceSearchBarText));
            }
        }
        public ObservableCollection<InvoiceItemDetail> InvoiceItemLst
        {
            get
            {
                return invoiceItems;
            }
            set
            {
                SetProperty(ref invoiceItems, value, nameof(InvoiceItemLst));
            }
        }

        public double Total
        {
            get
            {
                return total;
            }
            set
            {
                SetProperty(ref total, value, nameof(Total));
            }
        }
        public LoadOnDemandCollection<Radius360XQuery.Invoice> InvoiceList
        {
            get
            {
                return invoiceList;
            }
            set
            {
                SetProperty(ref invoiceList, value, nameof(InvoiceList));
            }
        }
        public ObservableCollection<Invoices> Invoices
        {
            get
            {
                return invoices;
            }
            set
            {
                SetProperty(ref invoices, value, nameof(Invoices));
            }
        }
        private bool popupInvoiceItemDetailIsOpen;

        public bool PopupInvoiceItemDetailIsOpen
        {
            get { return popupInvoiceItemDetailIsOpen; }
            set { SetProperty(ref popupInvoiceItemDetailIsOpen, value, nameof(PopupInvoiceItemDetailIsOpen)); }
        }
        public Command SelectionChangedCommand { get; set; }
        public Command SortingChangedCommand { get; set; }
        public Command InvoieItemClosePopupCommand { get; set; }
        public Command ViewPdfCommand { get; set; }
        public Command SearchBtnCommand { get; set; }
        public Command ClearBtnCommand { get; set; }
        public Command UpdateCommand { get; set; }

        /// <summary>
        /// Rebuilds the visible list from the rows already loaded and never fetches more. For
        /// example, with 25 rows loaded, sorting by a column reorders those 25 and does not bring
        /// in other matches from the database.
        /// </summary>
        private void OnSortingChanged(NotifyCollectionChangedEventArgs e)
        {
            try
            {
                InvoiceList.Clear();
                IEnumerable<Radius360XQuery.Invoice> invoiceList = null;
                // A null NewItems means the sort was removed, so the rows are restored in their
                // original load order.
                if (e.NewItems == null)
                {
                    foreach (Radius360XQuery.Invoice item in invoiceListDB.Take(loadedItemCount))
                        InvoiceList.Add(item);
                    return;
                }
                else
                {
                    if (e.NewItems?.Count > 0)
                    {
                        var sortDescriptor = e.NewItems[0] as SortDescriptorBase;
                        if (sortDescriptor is PropertySortDescriptor propertyDescriptor)
                        {
                            // If the comparer is not an IComparer<object>, it becomes null and
                            // OrderBy falls back to the default comparer.
                            var comparer = propertyDescriptor.Comparer as IComparer<object>;
                            // The property is found by reflection from the column's name. If
                            // Invoice has no such property, GetValue throws and the catch logs the
                            // error.
                            var shortcol = typeof(Radius360XQuery.Invoice).GetProperty(propertyDescriptor.PropertyName);

                            invoiceList = propertyDescriptor.SortOrder == SortOrder.Ascending
                                  ? invoiceListDB.OrderBy(p => shortcol.GetValue(p), comparer).Take(loadedItemCount)
                                  : invoiceListDB.OrderByDescending(p => shortcol.GetValue(p), comparer).Take(loadedItemCount);
                        }
                        else if (sortDescriptor is DelegateSortDescriptor delegateDescriptor)
                        {
                            var comparer = delegateDescriptor.Comparer as IComparer<object>;

                            invoiceList = delegateDescriptor.SortOrder == SortOrder.Ascending
                                ? invoiceListDB.OrderBy(p => delegateDescriptor.KeyLookup.GetKey(p), comparer).Take(loadedItemCount)
                                : invoiceListDB.OrderByDescending(p => delegateDescriptor.KeyLookup.GetKey(p), comparer).Take(loadedItemCount);
                        }
                    }

                }
                // If the descriptor is of neither known type, invoiceList stays null and the rows
                // are shown unsorted in load order.
                List<Radius360XQuery.Invoice> sorted = invoiceList?.ToList() ?? new List<Radius360XQuery.Invoice>(invoiceListDB.Take(loadedItemCount));
                foreach (Radius360XQuery.Invoice item in sorted)
                    InvoiceList.Add(item);
            }
            catch (Exception exOIA001)
            {
                AppErrorLogs(exOIA001, ErrorViews.vOpenInvoiceViewModel, ErrorViews.mOIOnSortingChanged);
            }
        }
        private void SelectionChangedExecute(DataGridSelectionChangedEventArgs args)
        {
            try
            {
                // Acts only when a row is added to the selection, and uses the first added row.
                if (args != null && args.AddedItems != null && args.AddedItems.Count() > 0)
                {
                    Radius360XGlobal.IsRmInvoice = true;
                    PopupInvoiceItemDetailIsOpen = true;
                    Task.Delay(100);
                    Radius360XQuery.Invoice NewInvoice = (Radius360XQuery.Invoice)args.AddedItems.FirstOrDefault();
                    InvoiceItemLst = new ObservableCollection<InvoiceItemDetail>(objRadius360XQuery.GetAllInvoiceItem(NewInvoice.Id));
                    // Total is the sum of Price times Quantity over all lines, plus the sum of
                    // Price over the lines whose ItemType equals the SalesTax name.
                    Total = InvoiceItemLst.Sum(x => (x.Price * x.Quantity))+ InvoiceItemLst.Where(x => x.ItemType == ItemType.SalesTax.ToString()).Sum(x => x.Price);
                    // Keeps only the undeleted invoice rows with this Id; ViewPdfCommandExecute
                    // passes them to the form view.
                    this.Invoices = new ObservableCollection<Invoices>(MainDefinitions.InvoicesDB.GetItemsFromIdOfField("Id", NewInvoice.Id).Where(x => x.IsDeleted == 0));
                }
            }
            catch (Exception exOIA002)
            {
                AppErrorLogs(exOIA002, ErrorViews.vOpenInvoiceViewModel, ErrorViews.mOISelectionChangedExecute);
            }
        }

        private void InvoieItemClosePopupExecute()
        {
            PopupInvoiceItemDetailIsOpen = false;
        }
        /// <summary>
        /// Closes the detail popup and then pushes the form with the Invoices gathered by the last
        /// selection.
        /// </summary>
        private async void ViewPdfCommandExecute(object obj)
        {
            try
            {
                InvoieItemClosePopupCommand.Execute(null);
                await Application.Current.MainPage.Navigation.PushAsync(new InvoiceFormView(Invoices,"Invoice"));
            }
            catch (Exception exOIA003)
            {
                AppErrorLogs(exOIA003, ErrorViews.vOpenInvoiceViewModel, ErrorViews.mOIViewPdfCommandExecute);
            }
        }
        /// <summary>
        /// Page loader called by LoadOnDemandCollection. Returning null signals that there are no
        /// more items. With itemCount 23, calls load 10, 10 and 3 rows, and the fourth call returns
        /// null.
        /// </summary>
        private IEnumerable LoadInvoiceHistoryList(System.Threading.CancellationToken arg)
        {
            IEnumerable<Radius360XQuery.Invoice> temList = null;
            try
            {
                if (loadedItemCount >= itemCount)
                {
                    return null;
                }
                int skipamt = 0;
                if (currentCount > 0)
                {
                    // For example, on the third call currentCount is 2, so 20 rows are skipped and
                    // the next 10 are taken.
                    skipamt = currentCount * batchCount;
                }

                temList = objRadius360XQuery.Invoices(skipamt, batchCount, appliedSearchText, false, driverId);
                foreach (Radius360XQuery.Invoice item in temList)
                    invoiceListDB.Add(item);
                // A short final page adds only what it returned: 3 rows raise loadedItemCount by
                // 3, not by 10.
                if (temList != null && batchCount == temList.Count())
                {
                    loadedItemCount = loadedItemCount + batchCount;
                }
                else
                {
                    loadedItemCount = loadedItemCount + temList.Count();
                }

                currentCount++;
                // The delay runs inside its own main-thread callback, so it does not hold back the
                // page being returned.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    Logger.LogInfo("SubmittedOrderViewModel", "LoadOrderHistoryList await Task.Delay(500);");
                    await Task.Delay(500);
                });
            }
            catch (Exception xOP005)
            {
                AppErrorLogs(xOP005, ErrorViews.vSubmittedOrderViewModel, ErrorViews.mLoadOrderHistoryList);
            }
            return temList;
        }

        /// <summary>
        /// GetItemCount runs first, so the new filter and its total are in place before the
        /// counters and caches are reset. A new collection is then created so loading starts again
        /// from page 0.
        /// </summary>
        private void SearchBtnExecute()
        {
            GetItemCount();
            loadedItemCount = 0;
            currentCount = 0;
            invoiceListDB.Clear();
            InvoiceList.Clear();
            InvoiceList = new LoadOnDemandCollection<Radius360XQuery.Invoice>(LoadInvoiceHistoryList);
        }
        private void ClearBtnExecute()
        {
            // The search text is emptied before counting, so the rebuilt list is unfiltered.
            InvoiceSearchBarText = string.Empty;
            GetItemCount();
            currentCount = 0;
            loadedItemCount = 0;
            invoiceListDB.Clear();
            InvoiceList.Clear();
            InvoiceList = new LoadOnDemandCollection<Radius360XQuery.Invoice>(LoadInvoiceHistoryList);
        }
        /// <summary>
        /// Runs only when a connection is present. It sets IsLoadingMoreItems while it syncs each
        /// table in invoiceTables order. A table's response is fetched only when FormulateBulk
        /// returns "done", and its modified date is reset only when that response is non-empty.
        /// </summary>
        private async void UpdateExecute()
        {
            if (Radius360XGlobal.IsConnection())
            {
               
               
                IsLoadingMoreItems = true;

                App.ResetTimer();
                // Hands control back to the UI loop so the busy flag takes effect before the sync
                // starts.
                await Task.Delay(1);

                MessagingCenter.Send("INVOICE_UPDATE", "Invoice");
                if (Device.RuntimePlatform == Device.Android)
                {
                    eventTracker.SendEvent("InvoiceView", "UpdateExecute", DateTime.UtcNow.ToString());
                }

                Radius360XGlobal.SetIsImageDownload(false);
                
                foreach (GenericItem target_table in invoiceTables)
                {

                    if (await HttpClientController.FormulateBulk(target_table.m_sAPITableName)=="done")
                    {

                        MessagingCenter.Send("PENDINGSTATUS", "pending");
                        string result = await HttpClientController.GetSResponseString(target_table.m_sAPITableName);
                        if(result!=null && result.Length > 0)
                        {
                            HttpClientController.ModifiedDate_Reset(target_table.m_sTableName, result, "Invoice Sync Count: ");
                        }
                        

                    }
                }
                MessagingCenter.Send("PENDINGSTATUS", "pending");
                await Task.Delay(1);

                IsLoadingMoreItems = false;
                App.ResetTimer();

                // ShouldUpdateAgain is cleared before the pass is restarted, so another pass runs
                // only if the flag is set again.
                if (Radius360XGlobal.ShouldUpdateAgain)
                {
                    Radius360XGlobal.ShouldUpdateAgain = false;
                    UpdateExecute();
                }
            }
        }
    }
}
