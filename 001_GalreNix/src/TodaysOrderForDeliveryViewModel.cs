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
    /// Today's orders for delivery: the orders still to deliver (Radius360XQuery.GetSalesOrderLocalList)
    /// that ship between the two dates with the chosen driver (the signed-in one at first), of one
    /// customer or of all. An order opens its quantities on the truck (TodaysOrderDetailsView).
    /// </summary>
    public class TodaysOrderForDeliveryViewModel : BaseViewModel
    {
        ObservableCollection<SalesOrderLocalMod> orderList = new ObservableCollection<SalesOrderLocalMod>();
        DateTime fromDate = DateTime.Today;
        DateTime toDate = DateTime.Today;
        bool isOpenFromDateCalander;
        bool isOpenToDateCalander;
        List<Driver> drivers;
        Driver selectedDriver;
        List<Customer> customers;
        Customer selectedCustomer;

        public TodaysOrderForDeliveryViewModel()
        {
            try
            {
                drivers = MainDefinitions.DriverDB.GetItems().Where(d => d.IsDeleted == 0).ToList();
                Driver driver = Radius360XGlobal.GetDriver();
                selectedDriver = drivers.FirstOrDefault(d => d.Id == driver?.Id);
                customers = MainDefinitions.CustomerDB.GetItems().Where(c => c.IsDeleted == 0).OrderBy(c => c.Name).ToList();
                RefreshCommand = new Command(LoadOrderList);
                FromDateOpenCalendarCommand = new Command(() => IsOpenFromDateCalander = !IsOpenFromDateCalander);
                ToDateOpenCalendarCommand = new Command(() => IsOpenToDateCalander = !IsOpenToDateCalander);
                SelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>(async (e) => await SelectionChangedExecute(e));
                LoadOrderList();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vTodaysOrderForDeliveryViewModel, RmErrorViews.vTodaysOrderForDeliveryViewModel);
            }
        }

        #region Properties

        public ObservableCollection<SalesOrderLocalMod> OrderList { get => orderList; set => SetProperty(ref orderList, value); }

        /// <summary>
        /// A new date, driver or customer lists the orders again.
        /// </summary>
        public DateTime FromDate
        {
            get => fromDate;
            set { if (SetProperty(ref fromDate, value)) LoadOrderList(); }
        }

        public DateTime ToDate
        {
            get => toDate;
            set { if (SetProperty(ref toDate, value)) LoadOrderList(); }
        }

        public bool IsOpenFromDateCalander { get => isOpenFromDateCalander; set => SetProperty(ref isOpenFromDateCalander, value); }
        public bool IsOpenToDateCalander { get => isOpenToDateCalander; set => SetProperty(ref isOpenToDateCalander, value); }

        public List<Driver> Drivers { get => drivers; set => SetProperty(ref drivers, value); }

        public Driver SelectedDriver
        {
            get => selectedDriver;
            set { if (SetProperty(ref selectedDriver, value)) LoadOrderList(); }
        }

        public List<Customer> Customers { get => customers; set => SetProperty(ref customers, value); }

        public Customer SelectedCustomer
        {
            get => selectedCustomer;
            set { if (SetProperty(ref selectedCustomer, value)) LoadOrderList(); }
        }

        public Command RefreshCommand { get; }
        public Command FromDateOpenCalendarCommand { get; }
        public Command ToDateOpenCalendarCommand { get; }
        public Command SelectionChangedCommand { get; }

        #endregion

        #region Functions

        public void LoadOrderList()
        {
            try
            {
                OrderList = new ObservableCollection<SalesOrderLocalMod>(objRadius360XQuery.GetSalesOrderLocalList(FromDate.Date, ToDate.Date.AddDays(1).AddTicks(-1), SelectedCustomer?.Id ?? "")
                    .Where(o => SelectedDriver == null || o.DriverId == SelectedDriver.Id));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vTodaysOrderForDeliveryViewModel, RmErrorViews.mLoadCustomerStopsList);
            }
        }

        /// <summary>
        /// Opens the selected order's quantities on the truck; the orders are listed again when it
        /// closes.
        /// </summary>
        async Task SelectionChangedExecute(DataGridSelectionChangedEventArgs e)
        {
            try
            {
                if (e?.AddedItems.FirstOrDefault() is SalesOrderLocalMod order)
                {
                    TodaysOrderDetailsView page = new TodaysOrderDetailsView(order);
                    page.Disappearing += (s, a) => LoadOrderList();
                    await Application.Current.MainPage.Navigation.PushAsync(page);
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vTodaysOrderForDeliveryViewModel, RmErrorViews.mSelectionChangedExecute);
            }
        }

        #endregion
    }
}
