using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The loader's Truck Loading: the orders to load between the two dates
    /// (Radius360XQuery.GetSalesOrderLocalListForLoader) of the drivers the loader loads for, or of
    /// the one chosen, of one customer or of all, with their picking status. Start Loading makes
    /// the chosen driver the one being loaded (Radius360XGlobal.DriverId, whose stops the loader's
    /// stops then list), Release Driver ends it. An order opens its lines to be loaded
    /// (TodaysOrderDetailsView); the screen comes back with the same dates.
    /// </summary>
    public class TruckLoadingViewModel : OrderListByDateViewModel
    {
        const string TAG = "TruckLoadingViewModel";

        /// <summary>
        /// The dates as the menu or the order's page pass them ("" for today).
        /// </summary>
        public TruckLoadingViewModel(string fDate, string toDate, bool isBackFromDetails)
        {
            try
            {
                Logger.LogInfo(TAG, "Truck Loading from {0} to {1}, back from an order: {2}", fDate, toDate, isBackFromDetails);
                StartLoadingCommand = new Command(async () => await StartLoadingExecute());
                RealeaseDriverCommand = new Command(RealeaseDriverExecute);
                SelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>(async (e) => await PickingExecute(e));
                List<Driver> drivers = MainDefinitions.LoaderDriverMapDB.GetItemsFromIdOfField("LoaderID", Radius360XGlobal.GetLoginUserGUID())
                    .Where(m => m.IsDeleted == 0).Select(m => MainDefinitions.DriverDB.GetItem(m.DriverID)).Where(d => d != null).ToList();
                ListOrders(ParseDate(fDate), ParseDate(toDate), drivers, Radius360XGlobal.DriverId);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vTruckLoadingViewModel, RmErrorViews.vTruckLoadingViewModel);
            }
        }

        public Command StartLoadingCommand { get; }
        public Command RealeaseDriverCommand { get; }
        public Command SelectionChangedCommand { get; }

        #region Functions

        static DateTime ParseDate(string sDate)
        {
            DateTime dtDate = LQDate.ParseDateTime(sDate);
            return dtDate == DateTime.MinValue ? DateTime.Today : dtDate.Date;
        }

        public override void LoadOrderList()
        {
            try
            {
                DateTime dtTo = ToDate.Date.AddDays(1).AddTicks(-1);
                OrderList = new ObservableCollection<SalesOrderLocalMod>(Drivers.Where(d => SelectedDriver == null || d.Id == SelectedDriver.Id)
                    .SelectMany(d => objRadius360XQuery.GetSalesOrderLocalListForLoader(FromDate.Date, dtTo, d.Id))
                    .Where(o => SelectedCustomer == null || o.CustomerId == SelectedCustomer.Id));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vTruckLoadingViewModel, RmErrorViews.mGetSyncSalesOrders);
            }
        }

        async Task StartLoadingExecute()
        {
            if (SelectedDriver == null)
            {
                await Application.Current.MainPage.DisplayAlert("Truck Loading", "Choose the driver to load for.", "Ok");
                return;
            }
            Radius360XGlobal.DriverId = SelectedDriver.Id;
        }

        void RealeaseDriverExecute()
        {
            Radius360XGlobal.DriverId = "";
            SelectedDriver = null;
        }

        /// <summary>
        /// Opens the selected order's lines to be loaded; when the page closes, the screen is
        /// built again for the same dates.
        /// </summary>
        async Task PickingExecute(DataGridSelectionChangedEventArgs e)
        {
            try
            {
                if (e?.AddedItems.FirstOrDefault() is SalesOrderLocalMod order)
                {
                    TodaysOrderDetailsView page = new TodaysOrderDetailsView(order);
                    Grid menuGrid = MenuGrid;
                    string sFrom = FromDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    string sTo = ToDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    page.Disappearing += (s, a) =>
                    {
                        menuGrid.Children.Clear();
                        menuGrid.Children.Add(new TruckLoadingView(menuGrid, sFrom, sTo, true));
                    };
                    await Application.Current.MainPage.Navigation.PushAsync(page);
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vTruckLoadingViewModel, RmErrorViews.mPickingExecute);
            }
        }

        #endregion
    }
}
