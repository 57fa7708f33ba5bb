using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// What is on the truck: the lines of the orders still to deliver that ship between the two
    /// dates with the chosen driver (the signed-in one at first), of one customer or of all, each
    /// counted as in an order's details (TodaysOrderDetailsViewModel, whose steppers and approval
    /// it shares): Save stores the counts and notes for the next update.
    /// </summary>
    public class TruckInventoryViewModel : TodaysOrderDetailsViewModel
    {
        DateTime fromDate = DateTime.Today;
        DateTime toDate = DateTime.Today;
        bool isOpenFromDateCalander;
        bool isOpenToDateCalander;
        bool isShowSuggestionView;
        List<Driver> drivers;
        Driver selectedDriver;
        List<Customer> customers;
        Customer customerModel;

        public TruckInventoryViewModel()
        {
            try
            {
                drivers = MainDefinitions.DriverDB.GetItems().Where(d => d.IsDeleted == 0).ToList();
                Driver driver = Radius360XGlobal.GetDriver();
                selectedDriver = drivers.FirstOrDefault(d => d.Id == driver?.Id);
                customers = MainDefinitions.CustomerDB.GetItems().Where(c => c.IsDeleted == 0).OrderBy(c => c.Name).ToList();
                RefreshCommand = new Command(RefreshExecute);
                FromDateOpenCalendarCommand = new Command(() => IsOpenFromDateCalander = !IsOpenFromDateCalander);
                ToDateOpenCalendarCommand = new Command(() => IsOpenToDateCalander = !IsOpenToDateCalander);
                RefreshExecute();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vTruckInventoryViewModel, RmErrorViews.mTruckInventoryViewModel);
            }
        }

        #region Properties

        /// <summary>
        /// A new date, driver or customer lists the truck's lines again.
        /// </summary>
        public DateTime FromDate
        {
            get => fromDate;
            set { if (SetProperty(ref fromDate, value)) RefreshExecute(); }
        }

        public DateTime ToDate
        {
            get => toDate;
            set { if (SetProperty(ref toDate, value)) RefreshExecute(); }
        }

        public bool IsOpenFromDateCalander { get => isOpenFromDateCalander; set => SetProperty(ref isOpenFromDateCalander, value); }
        public bool IsOpenToDateCalander { get => isOpenToDateCalander; set => SetProperty(ref isOpenToDateCalander, value); }

        /// <summary>
        /// Whether the customer suggestions show (while the customer search has the focus).
        /// </summary>
        public bool IsShowSuggestionView { get => isShowSuggestionView; set => SetProperty(ref isShowSuggestionView, value); }

        public List<Driver> Drivers { get => drivers; set => SetProperty(ref drivers, value); }

        public Driver SelectedDriver
        {
            get => selectedDriver;
            set { if (SetProperty(ref selectedDriver, value)) RefreshExecute(); }
        }

        public List<Customer> Customers { get => customers; set => SetProperty(ref customers, value); }

        public Customer CustomerModel
        {
            get => customerModel;
            set { if (SetProperty(ref customerModel, value)) RefreshExecute(); }
        }

        public Command RefreshCommand { get; }
        public Command FromDateOpenCalendarCommand { get; }
        public Command ToDateOpenCalendarCommand { get; }

        #endregion

        /// <summary>
        /// Lists the lines of the driver's orders of the dates (of the customer chosen).
        /// </summary>
        public void RefreshExecute()
        {
            try
            {
                OrderLines = new ObservableCollection<CustomerProductDetail>(objRadius360XQuery.GetSalesOrderLocalList(FromDate.Date, ToDate.Date.AddDays(1).AddTicks(-1), CustomerModel?.Id ?? "")
                    .Where(o => SelectedDriver == null || o.DriverId == SelectedDriver.Id)
                    .SelectMany(o => GetOrderLines(o)));
                SalesTaxCalulation(true);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vTruckInventoryViewModel, RmErrorViews.mRefreshExecute);
            }
        }
    }
}
