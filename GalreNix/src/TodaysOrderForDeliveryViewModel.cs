using System;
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
    public class TodaysOrderForDeliveryViewModel : OrderListByDateViewModel
    {
        public TodaysOrderForDeliveryViewModel()
        {
            try
            {
                SelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>(async (e) => await SelectionChangedExecute(e));
                ListOrders(DateTime.Today, DateTime.Today, MainDefinitions.DriverDB.GetItems().Where(d => d.IsDeleted == 0).ToList(), Radius360XGlobal.GetDriver()?.Id);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vTodaysOrderForDeliveryViewModel, RmErrorViews.vTodaysOrderForDeliveryViewModel);
            }
        }

        public Command SelectionChangedCommand { get; }

        #region Functions

        public override void LoadOrderList()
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
