/*
 * Lists submitted orders from one read of GetSubmittedOrder, handing them to a Telerik
 * load-on-demand grid in pages taken from memory. submittedOrders and loadedItemCount are the
 * shared paging state. GetSubmittedOrder replaces the list, resets the offset and builds a new
 * collection; it runs at start and after each save. Choosing a row loads its lines and opens the
 * detail popup. The edit panel is filled from the stored SalesOrder, and saving writes the ship
 * date and rep back before the list is read again.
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

namespace GalreNix
{
    /// <summary>
    /// The Submitted Orders screen: the orders that have reached the server, newest first; the
    /// lines and total of the chosen one, its PDF, and, while it is still open, a change of its
    /// ship date and rep, which the next update sends.
    /// </summary>
    public class SubmittedOrderViewModel : BaseViewModel
    {
        /// <summary>
        /// Page size; loadedItemCount is the offset of the next page in submittedOrders.
        /// </summary>
        int batchCount = 10;
        int loadedItemCount;
        List<Radius360XQuery.OrderHistory> submittedOrders = new List<Radius360XQuery.OrderHistory>();
        LoadOnDemandCollection<Radius360XQuery.OrderHistory> orderHistoryList;
        Radius360XQuery.OrderHistory orderHistory = new Radius360XQuery.OrderHistory();
        ObservableCollection<Radius360XQuery.Order> orderList = new ObservableCollection<Radius360XQuery.Order>();
        double total;
        bool popupOrderHistoryDetailIsOpen, resubmitVisible, editOrderIsOpen, isOpenCalander, isEditableRep;
        /// <summary>
        /// Today until an edit panel fills it from the order.
        /// </summary>
        DateTime shipDate = DateTime.Today;
        List<Territory> reps = new List<Territory>();
        Territory selectedRep;

        public SubmittedOrderViewModel()
        {
            try
            {
                SetDynamicProperty(EnumMenu.SubmittedOrder.ToString(), EnumGridName.SubmittedOrderGrid.ToString(), EnumGridName.SubmittedOrderDetailGrid.ToString());
                // A null result becomes an empty list, so the rep lookup when an edit opens finds
                // nothing instead of failing.
                Reps = MainDefinitions.TerritoryDB.GetItems() ?? new List<Territory>();
                // When an edit opens, ship dates earlier than today are raised to today.
                MinimumDate = DateTime.Today;
                OrderHistoryGrid_SelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>(OrderHistoryGrid_SelectionChangedExecute);
                OrderHistoryClosePopupCommand = new Command(() => PopupOrderHistoryDetailIsOpen = false);
                ViewPdfCommand = new Command(ViewPdfExecute);
                EditOrderIsOpenCommand = new Command(EditOrderIsOpenExecute);
                OpenCalendarCommand = new Command(() => IsOpenCalander = !IsOpenCalander);
                SaveOrderCommand = new Command(SaveOrderExecute);
                GetSubmittedOrder();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSubmittedOrderViewModel, ErrorViews.mSubmittedOrderViewModel);
            }
        }

        public LoadOnDemandCollection<Radius360XQuery.OrderHistory> OrderHistoryList { get => orderHistoryList; set => SetProperty(ref orderHistoryList, value); }
        public Radius360XQuery.OrderHistory OrderHistory { get => orderHistory; set => SetProperty(ref orderHistory, value); }

        /// <summary>
        /// The lines of the chosen order; Total follows them.
        /// </summary>
        public ObservableCollection<Radius360XQuery.Order> OrderList
        {
            get => orderList;
            set
            {
                SetProperty(ref orderList, value);
                // A null list gives 0, and so does an empty one through Sum. Lines priced 12.5 and
                // 7.5 give 20.
                Total = value?.Sum(x => x.TotalPrice) ?? 0;
            }
        }

        public double Total { get => total; set => SetProperty(ref total, value); }
        public bool PopupOrderHistoryDetailIsOpen { get => popupOrderHistoryDetailIsOpen; set => SetProperty(ref popupOrderHistoryDetailIsOpen, value); }

        /// <summary>
        /// The chosen order is still open (not yet shipping), so its ship date and rep may change.
        /// </summary>
        public bool ResubmitVisible { get => resubmitVisible; set => SetProperty(ref resubmitVisible, value); }
        public bool EditOrderIsOpen { get => editOrderIsOpen; set => SetProperty(ref editOrderIsOpen, value); }
        public bool IsOpenCalander { get => isOpenCalander; set => SetProperty(ref isOpenCalander, value); }
        public bool IsEditableRep { get => isEditableRep; set => SetProperty(ref isEditableRep, value); }
        public DateTime ShipDate { get => shipDate; set => SetProperty(ref shipDate, value); }
        public List<Territory> Reps { get => reps; set => SetProperty(ref reps, value); }
        public Territory SelectedRep { get => selectedRep; set => SetProperty(ref selectedRep, value); }

        public Command OrderHistoryGrid_SelectionChangedCommand { get; }
        public Command OrderHistoryClosePopupCommand { get; }
        public Command ViewPdfCommand { get; }
        public Command EditOrderIsOpenCommand { get; }
        public Command OpenCalendarCommand { get; }
        public Command SaveOrderCommand { get; }

        /// <summary>
        /// Reads the submitted orders again and lists them from the first; the newest is marked
        /// IsSubmittedOrderLast.
        /// </summary>
        void GetSubmittedOrder()
        {
            try
            {
                submittedOrders = objRadius360XQuery.GetSubmittedOrder();
                if (submittedOrders.Count > 0)
                    submittedOrders[0].IsSubmittedOrderLast = true;
                // The offset must be reset before the new collection asks for its first page.
                // Otherwise it would resume mid-list or return null at once.
                loadedItemCount = 0;
                OrderHistoryList = new LoadOnDemandCollection<Radius360XQuery.OrderHistory>(LoadOrderHistoryList);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSubmittedOrderViewModel, ErrorViews.mGetSubmittedOrder);
            }
        }

        /// <summary>
        /// The next batchCount orders; null once all are listed.
        /// </summary>
        IEnumerable LoadOrderHistoryList(CancellationToken token)
        {
            // With 23 orders, the pages hold items 0-9, 10-19 and 20-22, loadedItemCount reaches
            // 23, and the fourth call returns null. Take on the last page returns only what is
            // left.
            if (loadedItemCount >= submittedOrders.Count)
                return null;
            List<Radius360XQuery.OrderHistory> page = submittedOrders.Skip(loadedItemCount).Take(batchCount).ToList();
            loadedItemCount += page.Count;
            return page;
        }

        async void OrderHistoryGrid_SelectionChangedExecute(DataGridSelectionChangedEventArgs e)
        {
            try
            {
                await Task.Delay(500);
                // A null or empty AddedItems, as on a deselection, or a first item of another type
                // ends here and leaves the popup as it is.
                if (!(e.AddedItems?.FirstOrDefault() is Radius360XQuery.OrderHistory chosen))
                    return;
                OrderHistory = chosen;
                OrderList = new ObservableCollection<Radius360XQuery.Order>(objRadius360XQuery.SubmittedOrderDetail(chosen.SalesOrder_Id));
                // True only when the numeric status is a defined member of SalesOrderStatus; any
                // other value makes it false.
                ResubmitVisible = Enum.IsDefined(typeof(Radius360XQuery.SalesOrderStatus), (int)chosen.OrderSatatus);
                // Each new choice starts with the edit panel closed.
                EditOrderIsOpen = false;
                PopupOrderHistoryDetailIsOpen = true;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSubmittedOrderViewModel, ErrorViews.mOrderHistoryGrid_SelectionChangedExecute);
            }
        }

        async void ViewPdfExecute()
        {
            try
            {
                PopupOrderHistoryDetailIsOpen = false;
                await Application.Current.MainPage.Navigation.PushAsync(new SubmittedOrderPdfView(OrderHistory));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSubmittedOrderViewModel, ErrorViews.mViewPdfExecute);
            }
        }

        /// <summary>
        /// Opens the change of the chosen order with its ship date and rep, or closes it.
        /// </summary>
        void EditOrderIsOpenExecute()
        {
            try
            {
                // Fields are filled only when opening. Closing just flips the flag and keeps
                // whatever ShipDate and SelectedRep hold.
                if (!EditOrderIsOpen)
                {
                    SalesOrder order = MainDefinitions.SalesOrderDB.GetItem(OrderHistory.SalesOrder_Id);
                    DateTime dtShip = LQDate.ParseDateTime(order.ShipDate);
                    // A stored ship date before MinimumDate is raised to it, so a date last week
                    // shows as today.
                    ShipDate = dtShip < MinimumDate ? MinimumDate : dtShip;
                    // Null when no rep has the order's TerritoryId.
                    SelectedRep = Reps.FirstOrDefault(r => r.Id == order.TerritoryId);
                    IsEditableRep = false;
                    IsOpenCalander = false;
                }
                EditOrderIsOpen = !EditOrderIsOpen;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSubmittedOrderViewModel, ErrorViews.mEditOrderIsOpenExecute);
            }
        }

        /// <summary>
        /// Stores the new ship date and rep on the order (Editted, so the next update sends it
        /// again); until then it is no longer listed here.
        /// </summary>
        async void SaveOrderExecute()
        {
            try
            {
                // The order is read fresh from the database, and the fields set below are applied
                // to that stored record.
                SalesOrder order = MainDefinitions.SalesOrderDB.GetItem(OrderHistory.SalesOrder_Id);
                order.ShipDate = Radius360XGlobal.FormulateDateGivenDate(ShipDate);
                // With no rep chosen, the order keeps its TerritoryId.
                order.TerritoryId = SelectedRep?.Id ?? order.TerritoryId;
                order.Editted = 1;
                order.Updated = Radius360XGlobal.FormulateDate();
                // ConvertDates runs after the date fields are set and before the save.
                order.ConvertDates();
                MainDefinitions.SalesOrderDB.SaveItem(order);
                EditOrderIsOpen = false;
                PopupOrderHistoryDetailIsOpen = false;
                await Application.Current.MainPage.DisplayAlert("Order", "The order is changed; the next update sends it.", "Ok");
                // A fresh read resets paging and shows the list as it now stands.
                GetSubmittedOrder();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSubmittedOrderViewModel, ErrorViews.mUSaveOrderExecute);
            }
        }
    }
}
