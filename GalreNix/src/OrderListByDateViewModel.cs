using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The orders of today's orders for delivery and of truck loading: those between the two dates
    /// (FromDate, ToDate) of the chosen driver, or of all, and of the chosen customer, or of all.
    /// A new date, driver or customer lists them again (LoadOrderList).
    /// </summary>
    public abstract class OrderListByDateViewModel : BaseViewModel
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

        protected OrderListByDateViewModel()
        {
            RefreshCommand = new Command(LoadOrderList);
            FromDateOpenCalendarCommand = new Command(() => IsOpenFromDateCalander = !IsOpenFromDateCalander);
            ToDateOpenCalendarCommand = new Command(() => IsOpenToDateCalander = !IsOpenToDateCalander);
        }

        /// <summary>
        /// Sets the dates and the drivers to choose from, the one of the id chosen, and the
        /// customers, then lists the orders.
        /// </summary>
        protected void ListOrders(DateTime dtFrom, DateTime dtTo, List<Driver> lDrivers, string sDriverId)
        {
            fromDate = dtFrom;
            toDate = dtTo;
            drivers = lDrivers;
            selectedDriver = drivers.FirstOrDefault(d => d.Id == sDriverId);
            customers = MainDefinitions.CustomerDB.GetItems().Where(c => c.IsDeleted == 0).OrderBy(c => c.Name).ToList();
            LoadOrderList();
        }

        #region Properties

        public ObservableCollection<SalesOrderLocalMod> OrderList { get => orderList; set => SetProperty(ref orderList, value); }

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

        #endregion

        public abstract void LoadOrderList();
    }
}
