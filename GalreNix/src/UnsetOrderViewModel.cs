/*
 * Shows the unsent orders from one query and re-sorts them when the grid's sorting changes. On a
 * pick, it swaps the host grid's content for the cart opened on that order's customer.
 * LoadMoreOrderHistory always replaces the whole list with a fresh query result, and the sort
 * handler falls back to it when no sorted sequence comes back.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// Unsent Orders: the carts saved on the device and not submitted yet; the one chosen opens in
    /// the cart (AddtoCartView, as an unsent order) in the dashboard's content grid, to be changed,
    /// deleted or submitted.
    /// </summary>
    public class UnsetOrderViewModel : BaseViewModel
    {
        ObservableCollection<Radius360XQuery.OrderHistory> orderHistoryList = new ObservableCollection<Radius360XQuery.OrderHistory>();

        /// <summary>
        /// This constructor takes no grid and never sets MenuGrid, so MenuGrid must already be set
        /// by other code before a row is picked.
        /// </summary>
        public UnsetOrderViewModel()
        {
            try
            {
                SetDynamicProperty(EnumMenu.UnsentOrders.ToString(), EnumGridName.UnsentOrdersGrid.ToString());
                SelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>(SelectionChangedExecute);
                SortingChangedCommand = new Command<NotifyCollectionChangedEventArgs>(OnSortingChanged);
                // Fills the list with every unsent order the query returns, replacing the empty
                // collection the field started with.
                LoadMoreOrderHistory();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vUnsetOrderViewModel, ErrorViews.mUnsetOrderViewModel);
            }
        }

        public ObservableCollection<Radius360XQuery.OrderHistory> OrderHistoryList { get => orderHistoryList; set => SetProperty(ref orderHistoryList, value); }

        public Command SelectionChangedCommand { get; }
        public Command SortingChangedCommand { get; }

        void LoadMoreOrderHistory()
        {
            try
            {
                OrderHistoryList = new ObservableCollection<Radius360XQuery.OrderHistory>(objRadius360XQuery.GetUnsentOrders());
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vUnsetOrderViewModel, ErrorViews.mLoadMoreOrderHistory);
            }
        }

        void OnSortingChanged(NotifyCollectionChangedEventArgs e)
        {
            try
            {
                var sorted = DataGridSortBehaviors.Sort(OrderHistoryList, e);
                // A null result reloads from the query, so the rows go back to the query's own
                // order instead of keeping the last sort.
                if (sorted == null)
                    LoadMoreOrderHistory();
                else
                    OrderHistoryList = new ObservableCollection<Radius360XQuery.OrderHistory>(sorted);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vUnsetOrderViewModel, ErrorViews.mUOnSortingChanged);
            }
        }

        /// <summary>
        /// The chosen order opens in the cart, as an unsent order of its customer.
        /// </summary>
        void SelectionChangedExecute(DataGridSelectionChangedEventArgs args)
        {
            try
            {
                Radius360XQuery.OrderHistory order = args?.AddedItems?.OfType<Radius360XQuery.OrderHistory>().FirstOrDefault();
                if (order == null)
                    return;
                // Clearing first leaves the cart as the grid's only child, so this list is gone
                // once an order opens.
                MenuGrid.Children.Clear();
                // Only the order's customer id is passed, together with the UnsentOrders menu name
                // and the host grid.
                MenuGrid.Children.Add(new AddtoCartView(EnumMenu.UnsentOrders.ToString(), MenuGrid, order.Customer_ID));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vUnsetOrderViewModel, ErrorViews.mUSelectionChangedExecute);
            }
        }
    }
}
