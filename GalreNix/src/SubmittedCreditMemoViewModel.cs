/*
 * Shows the submitted credit memos from the local database in a paged grid, and the line items of
 * a selected memo in a detail popup. The constructor and UpdateExecute fill an in-memory snapshot,
 * and GetCreditMemo wraps it in a LoadOnDemandCollection. That collection calls LoadCreditMemoList
 * for each slice of batchCount items, tracked by currentCount and totalBaseItemCount. Selecting a
 * row fills a second snapshot with that memo's lines, sums their prices, resets the line cursor
 * and opens the popup; LoadCreditMemoLineItemList pages that snapshot the same way. UpdateExecute
 * syncs every table in creditTables through HttpClientController, then reloads the list and
 * restarts paging.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SQLite;
using Telerik.XamarinForms.Common;
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    public class SubmittedCreditMemoViewModel : BaseViewModel
    {
        /// <summary>
        /// Reads the submitted memo list and each memo's line items from the local database.
        /// </summary>
        private readonly Radius360XQuery objRadius360XQuery;
        /// <summary>
        /// Paging cursors: the current values grow by batchCount on each load and stop once they
        /// reach the totals. For example, 23 items are served at offsets 0, 10 and 20, and the next
        /// call sees 30 &gt;= 23 and ends loading.
        /// </summary>
        private int currentCount, totalBaseItemCount,
            currentLineCount, totalBaseLineItemCount;
        private LoadOnDemandCollection<CreditMemoProduct> submittedCreditMemoItems;
        private LoadOnDemandCollection<CreditMemoProduct> submittedCreditMemoLineItems;

        private string pricelistId;
        private double totalAmount;
        private bool isOpenCreditMemoDetail;

        /// <summary>
        /// Page size shared by both lists, so 23 rows arrive as 10, 10 and 3.
        /// </summary>
        private int batchCount = 10;

        public SubmittedCreditMemoViewModel()
        {
            try
            {
                objRadius360XQuery = new Radius360XQuery();
                SetDynamicProperty(EnumMenu.SubmittedCreditMemo.ToString(), EnumGridName.SubmittedCreditMemoGrid.ToString(), EnumGridName.SubmittedCreditMemoDetailGrid.ToString());
                CreditMemoDetailsPopupCloseCommand = new Command(() => { CreditMemoDetailsPopupCloseExecute(); });

                UpdateCommand = new Command(() => { UpdateExecute(); });
                ViewPdfCommand = new Command(() => { ViewPdfExecute(); });

                // The full submitted list is loaded when the view model is built, and again after
                // an update. GetCreditMemo then pages through this in-memory snapshot.
                submittedCreditMemoItemsDB = new ObservableCollection<CreditMemoProduct>(objRadius360XQuery.GetSubmittedCreditMemoList());
                Grid_SelectionChangedCommand = new Command<Telerik.XamarinForms.DataGrid.DataGridSelectionChangedEventArgs>(Grid_SelectionChangedExecute);
                // Must come after the snapshot above is filled, because GetCreditMemo takes its
                // count as the paging total.
                GetCreditMemo();

            }
            catch (Exception ex)
            {
                // If the list query throws, the snapshot stays empty and SubmittedCreditMemoItems
                // stays null, since GetCreditMemo is then never reached.
                AppErrorLogs(ex, RmErrorViews.vCreditMemoReturnRefundViewModel, RmErrorViews.mCreditMemoReturnRefundViewModel);
            }
        }

        private void ViewPdfExecute()
        {
            // Opens the PDF page for the memo last picked in the grid, then closes the detail
            // popup.
            App.Current.MainPage.Navigation.PushAsync(new SubmittedCreditMemoPdfView(CreditMemoProduct));
            CreditMemoDetailsPopupCloseExecute();
        }

        private void CreditMemoDetailsPopupCloseExecute()
        {
            IsOpenCreditMemoDetail = false;
        }
        private void Grid_SelectionChangedExecute(Telerik.XamarinForms.DataGrid.DataGridSelectionChangedEventArgs e)
        {
            try
            {
                // Null AddedItems ends here, and an empty list is skipped by the next check, so
                // neither changes the selection.
                if (e.AddedItems == null) return;

                if (e.AddedItems != null && e.AddedItems.Count() > 0)
                {
                    // Only the first added row is used, and it becomes CreditMemoProduct even when
                    // it has no id.
                    CreditMemoProduct = e.AddedItems.FirstOrDefault() as CreditMemoProduct;
                    if (!string.IsNullOrEmpty(this.CreditMemoProduct.CreditMemoId))
                    {
                        // The order matters here: the snapshot, total and count are set, and the
                        // cursor is reset, before the new collection is built, because its loader
                        // reads currentLineCount and totalBaseLineItemCount.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            submittedCreditMemoLineItemsDB = new ObservableCollection<CreditMemoProduct>(objRadius360XQuery.GetSubmittedCreditMemoLineItemList(this.CreditMemoProduct.CreditMemoId));

                            // Sums every line of the memo, not just the loaded page; lines priced
                            // 5, 7.5 and 2 give 14.5.
                            TotalAmount = submittedCreditMemoLineItemsDB.Sum(x => x.TotalPrice);
                            totalBaseLineItemCount = submittedCreditMemoLineItemsDB.Count();
                            currentLineCount = 0;
                            SubmittedCreditMemoLineItems = new LoadOnDemandCollection<CreditMemoProduct>(LoadCreditMemoLineItemList);
                            IsOpenCreditMemoDetail = true;
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSubmittedOrderViewModel, ErrorViews.mOrderHistoryGrid_SelectionChangedExecute);
            }
        }

        private void GetCreditMemo()
        {
            try
            {
                // Resetting the cursor to zero makes the new collection start again from the first
                // memo of the current snapshot.
                totalBaseItemCount = submittedCreditMemoItemsDB.Count();
                currentCount = 0;

                // Assigning a new collection raises a change notification so the grid rebinds, and
                // it then pulls pages through LoadCreditMemoList.
                SubmittedCreditMemoItems = new LoadOnDemandCollection<CreditMemoProduct>(LoadCreditMemoList);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vCreditMemoReturnRefundViewModel, RmErrorViews.mGetCreditMemo);
            }
        }

        #region Public Properties
        public LoadOnDemandCollection<CreditMemoProduct> SubmittedCreditMemoItems
        {
            get { return submittedCreditMemoItems; }
            set { SetProperty(ref submittedCreditMemoItems, value); }
        }
        public LoadOnDemandCollection<CreditMemoProduct> SubmittedCreditMemoLineItems
        {
            get { return submittedCreditMemoLineItems; }
            set { SetProperty(ref submittedCreditMemoLineItems, value); }
        }

        public string PriceListId
        {
            get { return pricelistId; }
            set { SetProperty(ref pricelistId, value); }
        }

        /// <summary>
        /// Tables synced by UpdateExecute, one at a time in this order; each item supplies its API
        /// table name and its local table name.
        /// </summary>
        private GenericItem[] creditTables = new GenericItem[]
                                 {
                                    new SalesOrder(),
                                    new SalesOrderItem(),
                                    new SalesOrderLocal(),
                                    new SalesOrderItemLocal(),
                                    new Route(),
                                    new Stop(),
                                    new Invoices(),
                                    new InvoiceItems(),
                                    new Collection(),
                                    new CollectionDistribution(),
                                    new CreditMemo(),
                                    new CreditMemoLineItem()
                                 };
        /// <summary>
        /// Snapshots that the two loaders slice; they are replaced, not edited, when reloaded.
        /// </summary>
        private ObservableCollection<CreditMemoProduct> submittedCreditMemoItemsDB = new ObservableCollection<CreditMemoProduct>();
        private ObservableCollection<CreditMemoProduct> submittedCreditMemoLineItemsDB = new ObservableCollection<CreditMemoProduct>();


        /// <summary>
        /// Starts as an empty product rather than null, so the PDF command has an object even
        /// before any selection.
        /// </summary>
        private CreditMemoProduct creditMemoProduct = new CreditMemoProduct();
        public CreditMemoProduct CreditMemoProduct
        {
            get { return creditMemoProduct; }
            set
            {
                SetProperty(ref creditMemoProduct, value);
            }
        }

        public double TotalAmount
        {
            get { return totalAmount; }
            set { SetProperty(ref totalAmount, value); }
        }

        public bool IsOpenCreditMemoDetail
        {
            get { return isOpenCreditMemoDetail; }
            set { SetProperty(ref isOpenCreditMemoDetail, value); }
        }

        #endregion
        #region Commands
        public Command SaveAllCreditMemoCommand { get; set; }
        public Command SubmitCreditMemoCommand { get; set; }
        public Command ClearCommand { get; set; }
        public Command ClosePriceListPopupCommand { get; set; }
        public Command CreditMemoDetailsPopupCloseCommand { get; set; }
        public Command Grid_SelectionChangedCommand { get; set; }

        public Command UpdateCommand { get; set; }
        public Command ViewPdfCommand { get; set; }

        #endregion
        #region Commands Execution
        /// <summary>
        /// Update View Button Clicked Time
        /// </summary>
        private async void UpdateExecute()
        {
            // Offline, only the alert below runs; the list and the flags stay as they were.
            if (Radius360XGlobal.IsConnection())
            {
                IsLoadingMoreItems = true;
                App.ResetTimer();

                // Yields once, so the busy state set above can be shown before the sync loop
                // starts.
                await Task.Delay(1);

                foreach (GenericItem SloaderItem in creditTables)
                {
                    // A table's response is read only when FormulateBulk returns "done"; other
                    // results skip that table and the loop moves on.
                    if (await HttpClientController.FormulateBulk(SloaderItem.m_sAPITableName) == "done")
                    {
                        MessagingCenter.Send("PENDINGSTATUS", "pending");
                        string message = await HttpClientController.GetSResponseString(SloaderItem.m_sAPITableName);

                        if (message != null && message.Length > 0)
                        {
                            // Only a non-empty response reaches ModifiedDate_Reset, paired with
                            // the local table name.
                            HttpClientController.ModifiedDate_Reset(SloaderItem.m_sTableName, message, "Credit memo Sync Count: ");
                        }
                    }
                }

                MessagingCenter.Send("PENDINGSTATUS", "pending");
                await Task.Delay(1);

                IsLoadingMoreItems = false;
                App.ResetTimer();

                // After syncing, the list is read again from the local database, so it shows the
                // memos sent and fetched.
                submittedCreditMemoItemsDB = new ObservableCollection<CreditMemoProduct>(objRadius360XQuery.GetSubmittedCreditMemoList());
                GetCreditMemo();

                // The flag is cleared before the repeat call, so the sync runs again only if
                // something sets it once more during that run. The repeat call is not awaited.
                if (Radius360XGlobal.ShouldUpdateAgain)
                {
                    Radius360XGlobal.ShouldUpdateAgain = false;
                    UpdateExecute();
                }
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert("Alert!", "Please check your internet connection before update.", "Ok");
            }

        }

        /// <summary>
        /// Returns null once the cursor reaches the total, which tells the collection that no more
        /// items remain; otherwise it returns the next slice.
        /// </summary>
        private IEnumerable LoadCreditMemoList(CancellationToken arg)
        {
            IEnumerable<CreditMemoProduct> result = null;
            try
            {
                if (currentCount >= totalBaseItemCount)
                {
                    Logger.LogInfo("All Product View Model", "Inside if CurrentCount = {0}, TotalBaseItemCount {1}", currentCount, totalBaseItemCount);
                    return null;
                }
                Logger.LogInfo("All Product View Model", " CurrentCount = {0}, TotalBaseItemCount {1}", currentCount, totalBaseItemCount);
                // Skip and Take capture currentCount's value before the increment below, so this
                // slice stays fixed even though it is enumerated later.
                result = submittedCreditMemoItemsDB.Skip(currentCount).Take(batchCount);


                // Advances by a full batch even when fewer items remained, which pushes the cursor
                // past the total and ends paging on the next call.
                currentCount += batchCount;
                // The delay runs inside the posted action, so this method returns without waiting
                // for it.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    Logger.LogInfo("All Product View Model", "LoadOrderGuidList await Task.Delay(500);");
                    await Task.Delay(500);
                });

            }
            catch (Exception ex)
            {
                // The error is logged, and result is returned as it stood: null if the slice was
                // never built.
                AppErrorLogs(ex, RmErrorViews.vCreditMemoReturnRefundViewModel, RmErrorViews.mLoadCreditMeoList);
            }
            return result;
        }

        /// <summary>
        /// Same paging as LoadCreditMemoList, over the selected memo's lines, using the cursor that
        /// the selection handler resets.
        /// </summary>
        private IEnumerable LoadCreditMemoLineItemList(CancellationToken arg)
        {
            IEnumerable<CreditMemoProduct> result = null;
            try
            {
                if (currentLineCount >= totalBaseLineItemCount)
                {
                    Logger.LogInfo("All Product View Model", "Inside if CurrentCount = {0}, TotalBaseItemCount {1}", currentLineCount, totalBaseLineItemCount);
                    return null;
                }
                Logger.LogInfo("All Product View Model", " CurrentCount = {0}, TotalBaseItemCount {1}", currentLineCount, totalBaseLineItemCount);
                // With 12 lines, the first call returns 10 and the second returns 2; the third
                // sees 20 >= 12 and returns null.
                result = submittedCreditMemoLineItemsDB.Skip(currentLineCount).Take(batchCount);

                currentLineCount += batchCount;
                Device.BeginInvokeOnMainThread(async () =>
                {
                    Logger.LogInfo("All Product View Model", "LoadOrderGuidList await Task.Delay(500);");
                    await Task.Delay(500);
                });

            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vCreditMemoReturnRefundViewModel, RmErrorViews.mLoadCreditMeoList);
            }
            return result;
        }
        #endregion
    }
}
