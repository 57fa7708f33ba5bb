/*
 * Drives the order guide screen. The stops list loads at construction, choosing a stop loads its
 * guide rows, and commands open the add-product popup, take a row off, start a new order or open
 * the SMS page. SelectedCustomer is the shared state every action needs; without it,
 * CheckCustomerSelected shows an alert. Added and removed rows go through SaveOrderGuideItem, and
 * every change reloads the guide so the grid shows the stored rows. Errors are caught and logged
 * per method, not thrown.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The Order Guide screen: the rep's stops, the order guide of the chosen one (the products
    /// the customer usually orders), the products to add to it, and the new order taken from
    /// it. Rows added to or taken off the guide are Editted, so the next update sends them.
    /// </summary>
    public class OrderGuideViewModel : BaseViewModel
    {
        /// <summary>
        /// The collections start empty so bindings have a list before the first load. Loads replace
        /// whole collections through the properties rather than editing them in place.
        /// </summary>
        ObservableCollection<salesCallsQueriedStops> customers = new ObservableCollection<salesCallsQueriedStops>();
        ObservableCollection<OrderGuide> orderGuideDetails = new ObservableCollection<OrderGuide>();
        ObservableCollection<PrductNotInOrderGuide> prductNotInOrderGuide = new ObservableCollection<PrductNotInOrderGuide>();
        salesCallsQueriedStops selectedCustomer;
        OrderGuide selectedOrderGuide;
        /// <summary>
        /// Bound to the add-product popup: true after ProductNotInOrderGuid fills the list, false
        /// after adding.
        /// </summary>
        bool isAddProductOpen;

        public OrderGuideViewModel()
        {
            try
            {
                SetDynamicProperty(EnumMenu.OrderGuide.ToString(), EnumGridName.OrderGuideGrid.ToString(), EnumGridName.OrderGuideDetailGrid.ToString());
                // The commands are made before LoadOrderGuide runs, so a failure while loading the
                // stops still leaves every command bound.
                OrderGuideGridSelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>(OrderGuideGrid_SelectionChangedExecute);
                // Only the first OrderGuide among the added items is kept, and a deselection with
                // nothing added sets it to null.
                OrderGuideDetailGridSelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>(args => SelectedOrderGuide = args?.AddedItems?.OfType<OrderGuide>().FirstOrDefault());
                NewOrderCommand = new Command(async () => await NewOrderExecute());
                ProductNotInOrderGuideCommand = new Command(async () => await ProductNotInOrderGuid());
                AddProductinOrderGuideCommand = new Command(AddProductinOrderGuideExecute);
                DeleteProductFromOrderGuideCommand = new Command(async () => await DeleteProductFromOrderGuideExecute());
                OrderProductGuideSMSCommand = new Command(async () => await OrderProductGuideSMSExecute());
                LoadOrderGuide();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vOrderGuideViewModel, ErrorViews.mOrderGuideViewModel);
            }
        }

        public ObservableCollection<salesCallsQueriedStops> Customers { get => customers; set => SetProperty(ref customers, value); }
        public ObservableCollection<OrderGuide> OrderGuideDetails { get => orderGuideDetails; set => SetProperty(ref orderGuideDetails, value); }
        public ObservableCollection<PrductNotInOrderGuide> PrductNotInOrderGuide { get => prductNotInOrderGuide; set => SetProperty(ref prductNotInOrderGuide, value); }
        public salesCallsQueriedStops SelectedCustomer { get => selectedCustomer; set => SetProperty(ref selectedCustomer, value); }
        public OrderGuide SelectedOrderGuide { get => selectedOrderGuide; set => SetProperty(ref selectedOrderGuide, value); }
        public bool IsAddProductOpen { get => isAddProductOpen; set => SetProperty(ref isAddProductOpen, value); }

        public Command OrderGuideGridSelectionChangedCommand { get; }
        public Command OrderGuideDetailGridSelectionChangedCommand { get; }
        public Command NewOrderCommand { get; }
        public Command ProductNotInOrderGuideCommand { get; }
        public Command AddProductinOrderGuideCommand { get; }
        public Command DeleteProductFromOrderGuideCommand { get; }
        public Command OrderProductGuideSMSCommand { get; }

        void LoadOrderGuide()
        {
            try
            {
                // The query's result replaces the whole list; if it throws, the previous list
                // stays.
                Customers = new ObservableCollection<salesCallsQueriedStops>(objRadius360XQuery.GetSalesCallsQueriedStops());
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vOrderGuideViewModel, ErrorViews.mLoadOrderGuide);
            }
        }

        void OrderGuideGrid_SelectionChangedExecute(DataGridSelectionChangedEventArgs args)
        {
            try
            {
                // A deselection leaves no added item, so SelectedCustomer becomes null and the
                // guide rows already shown are kept.
                SelectedCustomer = args?.AddedItems?.OfType<salesCallsQueriedStops>().FirstOrDefault();
                if (SelectedCustomer == null)
                    return;
                new RouteModel().m_sSelectCustomerGUID = SelectedCustomer.CustomerId;
                LoadOrderGuideDetails();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vOrderGuideViewModel, ErrorViews.mOrderGuideGrid_SelectionChangedExecute);
            }
        }

        void LoadOrderGuideDetails()
        {
            // Needs a non-null SelectedCustomer and reads the guide by its SalesCallId. The
            // selected row is cleared because it belonged to the replaced list, so Delete asks for
            // a new choice.
            OrderGuideDetails = new ObservableCollection<OrderGuide>(objRadius360XQuery.GetOrderGuide(SelectedCustomer.SalesCallId));
            SelectedOrderGuide = null;
        }

        async Task<bool> CheckCustomerSelected()
        {
            if (SelectedCustomer != null)
                return true;
            // Shown on Application.Current.MainPage; the method returns false only after the alert
            // closes.
            await Application.Current.MainPage.DisplayAlert("Order Guide", "Select a customer first.", "Ok");
            return false;
        }

        /// <summary>
        /// A new order for the chosen customer, from its order guide.
        /// </summary>
        async Task NewOrderExecute()
        {
            try
            {
                // The flag true is passed to GetNewOrderPage as given, and the page is pushed on
                // the main page's navigation stack.
                if (await CheckCustomerSelected())
                    await Application.Current.MainPage.Navigation.PushAsync(Radius360XGlobal.GetNewOrderPage(SelectedCustomer, true));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vOrderGuideViewModel, ErrorViews.mONewOrderExecute);
            }
        }

        /// <summary>
        /// Lists the products that the guide does not hold, to add some.
        /// </summary>
        async Task ProductNotInOrderGuid()
        {
            try
            {
                if (!await CheckCustomerSelected())
                    return;
                // Keyed by the same SalesCallId as the guide, so the list matches the stop chosen
                // when the popup opens.
                PrductNotInOrderGuide = new ObservableCollection<PrductNotInOrderGuide>(objRadius360XQuery.GetPrductNotInOrderGuide(SelectedCustomer.SalesCallId));
                IsAddProductOpen = true;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vOrderGuideViewModel, ErrorViews.mProductNotInOrderGuid);
            }
        }

        /// <summary>
        /// The checked products become rows of the guide, in their inventory package.
        /// </summary>
        void AddProductinOrderGuideExecute()
        {
            try
            {
                // Only rows with IsChecked are saved. With none checked, the popup still closes
                // and the guide reloads unchanged.
                foreach (PrductNotInOrderGuide product in PrductNotInOrderGuide.Where(p => p.IsChecked))
                {
                    // A new row needs only the stop, the product and its inventory package;
                    // SaveOrderGuideItem adds the edit mark and the date.
                    var item = new OrderGuideItems { SalesCallId = SelectedCustomer.SalesCallId, ProductId = product.Product_ID, PackageId = product.InventoryPackageID };
                    SaveOrderGuideItem(item);
                }
                IsAddProductOpen = false;
                // Reloads after all saves, so the new rows appear and the previous row selection
                // is cleared.
                LoadOrderGuideDetails();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vOrderGuideViewModel, ErrorViews.mAddProductinOrderGuideExecuteAsync);
            }
        }

        async Task DeleteProductFromOrderGuideExecute()
        {
            try
            {
                if (SelectedOrderGuide == null)
                {
                    await Application.Current.MainPage.DisplayAlert("Order Guide", "Select a product of the order guide first.", "Ok");
                    return;
                }
                // DisplayAlert with two buttons returns true for Yes, so No ends here with nothing
                // changed.
                if (!await Application.Current.MainPage.DisplayAlert("Order Guide", "Take " + SelectedOrderGuide.Sku_Product + " off the order guide?", "Yes", "No"))
                    return;
                // The row is read again from the local store by Id, so the record saved is the
                // stored one rather than the grid's OrderGuide.
                OrderGuideItems item = MainLib.OrderGuideItemsDB.GetItem(SelectedOrderGuide.Id);
                if (item != null)
                {
                    // The row is kept in the store with IsDeleted set rather than removed. If no
                    // row has that Id, nothing is saved but the guide still reloads.
                    item.IsDeleted = 1;
                    SaveOrderGuideItem(item);
                }
                LoadOrderGuideDetails();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vOrderGuideViewModel, ErrorViews.mODeleteProductFromOrderGuideExecute);
            }
        }

        static void SaveOrderGuideItem(OrderGuideItems item)
        {
            // Editted and Updated are set on every save path, add or delete. ConvertDates runs
            // after Updated is set, so it sees the new stamp.
            item.Editted = 1;
            item.Updated = Radius360XGlobal.FormulateDate();
            item.ConvertDates();
            MainLib.OrderGuideItemsDB.SaveItem(item);
        }

        /// <summary>
        /// The order guide goes to the customer by SMS.
        /// </summary>
        async Task OrderProductGuideSMSExecute()
        {
            try
            {
                if (await CheckCustomerSelected())
                    await Application.Current.MainPage.Navigation.PushAsync(new SmsPage(App.mg_nPlatformAssigned, "ORDERGUIDE"));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vOrderGuideViewModel, ErrorViews.mOOrderProductGuideSMSExecute);
            }
        }
    }
}
