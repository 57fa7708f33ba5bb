/*
 * Lists the orders for the chosen ship dates that belong to the drivers GetDriverIds returns, and
 * acts on them. Cancel, Undo and Transfer write through SaveStopStatus or save the route Stop rows
 * directly, marking them Editted. Each of them then rebuilds OrderCollection from the local
 * database through LoadCustomerStopsList. Pages pushed from here reload the list when they
 * disappear. The constructor sets the date fields directly so the list loads once, while later
 * date changes go through FromDate and ToDate, which reload. DataSyncExecute sends and fetches the
 * tables in routeTables, then reloads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The stops screen: the orders still to deliver (SalesOrderLocal Status 0) that ship between
    /// the two dates with the signed-in driver, or in the loader app with the driver the loader
    /// loads for. A stop opens its delivery list; a stop can be cancelled, and Undo brings the
    /// cancelled stops back; the checked (or selected) stops can be transferred to another driver.
    /// Print All opens the pre-invoice of the open stops, a stop's Print that of the stop alone.
    /// A change is stored with Editted = 1, so Data Sync or the next update sends it.
    /// </summary>
    public class StopsViewModel : BaseViewModel
    {
        /// <summary>
        /// The tables DataSyncExecute syncs, in this order; each instance serves only to give its
        /// table names.
        /// </summary>
        readonly GenericItem[] routeTables = { new SalesOrderLocal(), new SalesOrderItemLocal(), new SalesOrder(), new Stop() };
        /// <summary>
        /// Replaced whole on each load rather than edited in place.
        /// </summary>
        ObservableCollection<StopListItem> orderCollection = new ObservableCollection<StopListItem>();
        DateTime fromDate;
        DateTime toDate;
        /// <summary>
        /// The dates as text, formatted MM/dd/yyyy each time a date is set.
        /// </summary>
        string fDate;
        string tDate;
        bool isOpenFromDateCalander;
        bool isOpenToDateCalander;
        bool trfIsOpen;
        List<Driver> drivers = new List<Driver>();
        Driver selectedDriver;
        StopListItem selectedTrfStop;

        /// <summary>
        /// The dates as the menu passes them ("" for today).
        /// </summary>
        public StopsViewModel(string sFromDate, string sToDate)
        {
            try
            {
                // The backing fields are set instead of FromDate and ToDate, whose setters would
                // each reload the list; the single load is the constructor's last step.
                fromDate = ParseDate(sFromDate);
                toDate = ParseDate(sToDate);
                FDate = fromDate.ToString("MM/dd/yyyy");
                TDate = toDate.ToString("MM/dd/yyyy");
                OpenDeliveryCommand = new Command(async (o) => await OpenDeliveryExecution(o));
                CancelStopCommand = new Command(async (o) => await CancelStopExecution(o));
                PrintAllCommand = new Command(async () => await PrintAllExecute());
                PrintOrderCommand = new Command(async (o) => await PrintOrderExecute(o));
                RefreshCommand = new Command(LoadCustomerStopsList);
                AllStopUndoCommand = new Command(AllStopUndoExecute);
                DataSyncCommand = new Command(async () => await DataSyncExecute());
                TrfPopupCommand = new Command(TrfPopupExecute);
                TrfCommand = new Command(async () => await TrfExecute());
                // Each calendar command toggles its flag, so one tap opens the calendar and the
                // next closes it.
                FromDateOpenCalendarCommand = new Command(() => IsOpenFromDateCalander = !IsOpenFromDateCalander);
                ToDateOpenCalendarCommand = new Command(() => IsOpenToDateCalander = !IsOpenToDateCalander);
                LoadCustomerStopsList();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vStopsViewModel, RmErrorViews.mStopsViewModel);
            }
        }

        #region Properties

        public ObservableCollection<StopListItem> OrderCollection { get => orderCollection; set => SetProperty(ref orderCollection, value); }

        /// <summary>
        /// A new date lists the stops again.
        /// </summary>
        public DateTime FromDate
        {
            get => fromDate;
            // The text update and the reload run only when SetProperty reports a change, so
            // picking the same date does nothing.
            set { if (SetProperty(ref fromDate, value)) { FDate = value.ToString("MM/dd/yyyy"); LoadCustomerStopsList(); } }
        }

        public DateTime ToDate
        {
            get => toDate;
            set { if (SetProperty(ref toDate, value)) { TDate = value.ToString("MM/dd/yyyy"); LoadCustomerStopsList(); } }
        }

        public string FDate { get => fDate; set => SetProperty(ref fDate, value); }
        public string TDate { get => tDate; set => SetProperty(ref tDate, value); }
        public bool IsOpenFromDateCalander { get => isOpenFromDateCalander; set => SetProperty(ref isOpenFromDateCalander, value); }
        public bool IsOpenToDateCalander { get => isOpenToDateCalander; set => SetProperty(ref isOpenToDateCalander, value); }

        /// <summary>
        /// The transfer pop-up: the other drivers, the driver chosen and the stop selected in it.
        /// </summary>
        public bool TrfIsOpen { get => trfIsOpen; set => SetProperty(ref trfIsOpen, value); }
        public List<Driver> Drivers { get => drivers; set => SetProperty(ref drivers, value); }
        public Driver SelectedDriver { get => selectedDriver; set => SetProperty(ref selectedDriver, value); }
        public StopListItem SelectedTrfStop { get => selectedTrfStop; set => SetProperty(ref selectedTrfStop, value); }

        public Command OpenDeliveryCommand { get; }
        public Command CancelStopCommand { get; }
        public Command PrintAllCommand { get; }
        public Command PrintOrderCommand { get; }
        public Command RefreshCommand { get; }
        public Command AllStopUndoCommand { get; }
        public Command DataSyncCommand { get; }
        public Command TrfPopupCommand { get; }
        public Command TrfCommand { get; }
        public Command FromDateOpenCalendarCommand { get; }
        public Command ToDateOpenCalendarCommand { get; }

        #endregion

        #region Functions

        static DateTime ParseDate(string sDate)
        {
            DateTime dtDate = LQDate.ParseDateTime(sDate);
            // A result of DateTime.MinValue from LQDate falls back to today; any other result
            // loses its time of day, so the range starts at midnight.
            return dtDate == DateTime.MinValue ? DateTime.Today : dtDate.Date;
        }

        /// <summary>
        /// The drivers whose stops are listed: the signed-in driver; for a loader, the driver
        /// chosen for loading, else the drivers the loader is mapped to.
        /// </summary>
        static List<string> GetDriverIds()
        {
            // Outside the loader app only the signed-in driver counts; with no driver the list is
            // empty and no stop is shown.
            if (!Radius360XGlobal.IsLoaderApp())
            {
                Driver driver = Radius360XGlobal.GetDriver();
                return driver == null ? new List<string>() : new List<string> { driver.Id };
            }
            if (!string.IsNullOrEmpty(Radius360XGlobal.DriverId))
            {
                return new List<string> { Radius360XGlobal.DriverId };
            }
            // Mapping rows marked IsDeleted are skipped; a loader with no mapping gets an empty
            // list and sees no stops.
            return MainDefinitions.LoaderDriverMapDB.GetItemsFromIdOfField("LoaderID", Radius360XGlobal.GetLoginUserGUID())
                .Where(m => m.IsDeleted == 0).Select(m => m.DriverID).ToList();
        }

        public void LoadCustomerStopsList()
        {
            try
            {
                List<string> driverIds = GetDriverIds();
                // The end is pushed to the last tick of ToDate so the whole last day is included:
                // a ToDate at midnight becomes 23:59:59.9999999 of that day. Rows of drivers not
                // listed are then dropped. TotalAmount arrives as text and is parsed with the
                // invariant culture, so "12.50" gives 12.5 on any device, and unreadable or
                // missing text gives 0.
                OrderCollection = new ObservableCollection<StopListItem>(objRadius360XQuery.GetSalesOrderLocalList(FromDate, ToDate.AddDays(1).AddTicks(-1))
                    .Where(o => driverIds.Contains(o.DriverId)).Select(o => new StopListItem
                    {
                        Id = o.SalesOrderLocalId,
                        RouteId = o.RouteId ?? "",
                        SalesOrderId = o.OriginalSalesOrderId,
                        SONumber = o.ClientOrderNumber ?? "",
                        CustomerId = o.CustomerId,
                        CustomerName = o.CustomerName ?? "",
                        CustomerAccount = o.AccountNumber ?? "",
                        AddressMain = o.MainAddress ?? "",
                        PONumber = o.PONumber,
                        RepNotes = o.RepNotes,
                        TotalAmount = double.TryParse(o.TotalAmount, NumberStyles.Float, CultureInfo.InvariantCulture, out double dbTotal) ? dbTotal : 0,
                        ShipMethodId = o.ShipMethodId,
                        ShipMethod = o.DriverName,
                        DriverId = o.DriverId,
                        SalesOrderStatus = o.SalesOrderStatus,
                        Status = (int)o.Status,
                        ShipDate = o.ShipDate,
                        TxnDate = o.TxnDate,
                        IsPrinted = o.IsPrinted,
                        PrintStatus = o.IsPrinted == 1 ? "Printed" : "Not Printed",
                        SyncStatus = o.Editted == 1 ? "Pending" : "Synced",
                        OrdType = o.OrdType,
                        CloseImage = "X"
                    }));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vStopsViewModel, RmErrorViews.mLoadCustomerStopsList);
            }
        }

        /// <summary>
        /// The stop of a tapped view (its row), or the stop itself.
        /// </summary>
        static StopListItem StopOf(object oSender)
        {
            // Takes a stop directly, as callers of OpenDelivery may pass, or a view whose
            // BindingContext is a stop, such as a row's tapped image; anything else gives null and
            // the calling command does nothing.
            return oSender as StopListItem ?? (oSender as BindableObject)?.BindingContext as StopListItem;
        }

        async Task OpenDeliveryExecution(object oSender)
        {
            try
            {
                StopListItem stop = StopOf(oSender);
                if (stop != null)
                {
                    await OpenDelivery(stop);
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vStopsViewModel, RmErrorViews.mOpenDeliveryExecution);
            }
        }

        /// <summary>
        /// Opens the stop's delivery list; the stops are listed again when it closes.
        /// </summary>
        public async Task OpenDelivery(StopListItem stop)
        {
            await OpenStopsPage(new DeliveryListView(stop));
        }

        async Task OpenStopsPage(Page page)
        {
            // The handler is attached before the push so changes made on the pushed page show when
            // it goes away; each page gets its own handler.
            page.Disappearing += (s, e) => LoadCustomerStopsList();
            await Application.Current.MainPage.Navigation.PushAsync(page);
        }

        /// <summary>
        /// The stops listed that are still to deliver.
        /// </summary>
        List<StopListItem> OpenStops()
        {
            // Delivered stops are left out, so Print All never includes them.
            return OrderCollection.Where(s => !s.IsDelivered).ToList();
        }

        async Task PrintAllExecute()
        {
            try
            {
                List<StopListItem> stops = OpenStops();
                // With no open stop, no page opens.
                if (stops.Count > 0)
                {
                    await OpenStopsPage(new PreInvoiceFormView(stops));
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vStopsViewModel, RmErrorViews.mPrintAllExecute);
            }
        }

        async Task PrintOrderExecute(object oSender)
        {
            try
            {
                StopListItem stop = StopOf(oSender);
                if (stop != null)
                {
                    await OpenStopsPage(new PreInvoiceFormView(new List<StopListItem> { stop }));
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vStopsViewModel, RmErrorViews.mPrintOrderExecute);
            }
        }

        async Task CancelStopExecution(object oSender)
        {
            try
            {
                StopListItem stop = StopOf(oSender);
                // The question is asked only when a stop was found; No, or a missing stop, leaves
                // the data as it is.
                if (stop == null || !await Application.Current.MainPage.DisplayAlert("Cancel Stop", "Cancel the stop of " + stop.CustomerName + "?", "Yes", "No"))
                {
                    return;
                }
                // The stored row is read by Id and changed, so its other fields stay as stored
                // instead of being taken from the list item.
                SaveStopStatus(MainDefinitions.SalesOrderLocalDB.GetItem(stop.Id), SalesOrderBase.OrderStatus.Cancelled);
                LoadCustomerStopsList();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vStopsViewModel, RmErrorViews.mCancelStopExecution);
            }
        }

        /// <summary>
        /// Brings back the listed drivers' stops of the dates that were cancelled.
        /// </summary>
        void AllStopUndoExecute()
        {
            try
            {
                List<string> driverIds = GetDriverIds();
                // Ticks give the half-open range from the start of FromDate to the start of the
                // day after ToDate, the same span LoadCustomerStopsList lists.
                long lFrom = FromDate.Ticks;
                long lTo = ToDate.AddDays(1).Ticks;
                // Status is looked up as the text of the enum's number. A row is then kept only if
                // it is not deleted, ships with a listed driver by ShipMethodId and falls inside
                // the range.
                foreach (SalesOrderLocal order in MainDefinitions.SalesOrderLocalDB.GetItemsFromIdOfField("Status", ((int)SalesOrderBase.OrderStatus.Cancelled).ToString())
                    .Where(o => o.IsDeleted == 0 && driverIds.Contains(o.ShipMethodId) && o.lShipDate >= lFrom && o.lShipDate < lTo))
                {
                    // Each match is saved on its own, and SaveStopStatus marks each one for sync.
                    SaveStopStatus(order, SalesOrderBase.OrderStatus.Working);
                }
                LoadCustomerStopsList();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vStopsViewModel, "AllStopUndoExecute");
            }
        }

        internal static void SaveStopStatus(SalesOrderLocal order, SalesOrderBase.OrderStatus eStatus)
        {
            // Sets the status, marks the row for sync and stamps Updated before saving; TrfExecute
            // passes the order's current status only to get this marking.
            order.Status = eStatus;
            order.Editted = 1;
            order.Updated = Radius360XGlobal.FormulateDate();
            order.ConvertDates();
            MainDefinitions.SalesOrderLocalDB.SaveItem(order);
        }

        /// <summary>
        /// Sends the route's changed rows and stores the server's, then lists the stops again.
        /// </summary>
        async Task DataSyncExecute()
        {
            // Without a connection it returns at once, with no message and no reload.
            if (!Radius360XGlobal.IsConnection())
            {
                return;
            }
            IsLoadingMoreItems = true;
            App.ResetTimer();
            // A table's response is read only when FormulateBulk answers "done". Any other answer
            // skips that table and the loop goes on to the next; an empty response resets nothing.
            foreach (GenericItem table in routeTables)
            {
                if (await HttpClientController.FormulateBulk(table.m_sAPITableName) == "done")
                {
                    string result = await HttpClientController.GetSResponseString(table.m_sAPITableName);
                    if (!string.IsNullOrEmpty(result))
                    {
                        HttpClientController.ModifiedDate_Reset(table.m_sTableName, result, "Stops Sync Count: ");
                    }
                }
            }
            IsLoadingMoreItems = false;
            App.ResetTimer();
            // The list is rebuilt last so the rows the server sent show.
            LoadCustomerStopsList();
        }

        void TrfPopupExecute()
        {
            List<string> driverIds = GetDriverIds();
            // The candidates are the drivers that are not deleted and not already listed, so stops
            // cannot go to a driver whose stops are already shown.
            Drivers = MainDefinitions.DriverDB.GetItems().Where(d => d.IsDeleted == 0 && !driverIds.Contains(d.Id)).ToList();
            // The choices are cleared each time so an earlier pick does not carry into the next
            // opening.
            SelectedDriver = null;
            SelectedTrfStop = null;
            // Toggling lets the same command both open and close the pop-up.
            TrfIsOpen = !TrfIsOpen;
        }

        /// <summary>
        /// Moves the checked stops, or else the one selected in the pop-up, to the chosen driver:
        /// the device's copy of the order and the route's stop now ship with that driver.
        /// </summary>
        async Task TrfExecute()
        {
            try
            {
                List<StopListItem> stops = OrderCollection.Where(s => s.IsChecked).ToList();
                // Checked stops take priority; the pop-up's selected stop is used only when none
                // is checked.
                if (stops.Count == 0 && SelectedTrfStop != null)
                {
                    stops.Add(SelectedTrfStop);
                }
                // Nothing is saved unless both a driver and at least one stop are chosen.
                if (SelectedDriver == null || stops.Count == 0)
                {
                    await Application.Current.MainPage.DisplayAlert("Transfer", "Choose the stops and the driver to transfer them to.", "Ok");
                    return;
                }
                foreach (StopListItem stop in stops)
                {
                    SalesOrderLocal order = MainDefinitions.SalesOrderLocalDB.GetItem(stop.Id);
                    // The order's ShipMethodId takes the new driver; AllStopUndoExecute matches
                    // drivers on this same field.
                    order.ShipMethodId = SelectedDriver.Id;
                    SaveStopStatus(order, order.Status);
                    // Every route Stop row with the order's SalesOrderId follows, each marked
                    // Editted and stamped like the order.
                    foreach (Stop routeStop in MainDefinitions.StopDB.GetItemsFromIdOfField("SalesOrderId", stop.SalesOrderId))
                    {
                        routeStop.DriverId = SelectedDriver.Id;
                        routeStop.Editted = 1;
                        routeStop.Updated = Radius360XGlobal.FormulateDate();
                        routeStop.ConvertDates();
                        MainDefinitions.StopDB.SaveItem(routeStop);
                    }
                }
                // The pop-up closes only after all stops are saved; an exception leaves it open.
                TrfIsOpen = false;
                LoadCustomerStopsList();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vStopsViewModel, RmErrorViews.mTrfExecute);
            }
        }

        #endregion
    }
}
