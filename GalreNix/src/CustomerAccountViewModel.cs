/*
 * Drives a customer list with two search filters, a detail popup, a price popup, and add and
 * update pages that share this view model. LoadCustomers rebuilds Customerlist from
 * CustomerListQuery whenever either search text changes, after a refresh and after a save.
 * Selecting a grid row loads the full Customer and its two Address rows into the Selected
 * properties, which the update page edits and UpdateSubmitExecute writes back; the add page fills
 * the same properties after Clear. Each save stores the addresses first, so their Ids are on the
 * customer before it is stored.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The Customer Account screen: the customers of the signed-in rep's territory
    /// (Radius360XQuery.CustomerListQuery), a refresh that sends the customers changed here and
    /// fetches the server's, and the pages that add a customer or change the selected one. A
    /// saved customer and its addresses are flagged Editted, so the next update sends them.
    /// </summary>
    public class CustomerAccountViewModel : BaseViewModel
    {
        /// <summary>
        /// Refreshed in this order; the instances serve only for their table names, m_sAPITableName
        /// to send and fetch and m_sTableName to reset the modified date.
        /// </summary>
        readonly GenericItem[] customerTables = { new Customer(), new Address(), new SalesCalls() };
        ObservableCollection<customerlist> customerList = new ObservableCollection<customerlist>();
        string customerSearchBarText = string.Empty;
        string gridSearchBarText = string.Empty;
        Customer selectedCustomer;
        Address selectedCustShipAddress;
        Address selectedCustBillAddress;
        bool isChecked;
        bool isCustomerDetailOpen;
        bool productsPricePopup;
        ObservableCollection<ProductMod> customerPriceList = new ObservableCollection<ProductMod>();

        public CustomerAccountViewModel()
        {
            try
            {
                SetDynamicProperty(EnumMenu.CustomerAccount.ToString(), EnumGridName.CustomerAccountGrid.ToString(), EnumGridName.CustomerAccountDetalGrid.ToString());
                DataRefreshCommand = new Command(async () => await DataRefreshExecute());
                // The add page edits the Selected properties; AddSubmitExecute needs
                // SelectedCustomer set, which Clear does with empty objects.
                AddCommand = new Command(async () => await Application.Current.MainPage.Navigation.PushAsync(new CustomerAccountAddView(this)));
                AddSubmitCommand = new Command(async () => await AddSubmitExecute());
                UpdateCommand = new Command(async () => await UpdateExecute());
                UpdateSubmitCommand = new Command(async () => await UpdateSubmitExecute());
                ScheduledCallCommand = new Command(async () => await ScheduledCallExecute());
                SelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>(CustomerSelectionChangedExecute);
                SortingChangedCommand = new Command<NotifyCollectionChangedEventArgs>(CustomerOnSortingChanged);
                CloseCustomerDetailCommand = new Command(() => IsCustomerDetailOpen = false);
                ProductsPriceCloseCommand = new Command(() => ProductsPricePopup = false);
                ProductsPriceCommand = new Command(async () => await ProductsPriceExecute());
                NewOrderCommand = new Command(async () => await NewOrderExecute());
                LoadCustomers();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vCustomerAccountViewModel, ErrorViews.mCustomerAccountViewModel);
            }
        }

        #region Properties

        public ObservableCollection<customerlist> Customerlist { get => customerList; set => SetProperty(ref customerList, value); }

        /// <summary>
        /// Shows the customers whose name holds the text.
        /// </summary>
        public string CustomerSearchBarText
        {
            get => customerSearchBarText;
            // Each change queries again, so this filter combines with GridSearchBarText in
            // LoadCustomers.
            set { if (SetProperty(ref customerSearchBarText, value)) LoadCustomers(); }
        }

        /// <summary>
        /// Shows the customers with the text in any column of the grid.
        /// </summary>
        public string GridSearchBarText
        {
            get => gridSearchBarText;
            set { if (SetProperty(ref gridSearchBarText, value)) LoadCustomers(); }
        }

        public Customer SelectedCustomer { get => selectedCustomer; set => SetProperty(ref selectedCustomer, value); }
        public Address SelectedCustShipAddress { get => selectedCustShipAddress; set => SetProperty(ref selectedCustShipAddress, value); }
        public Address SelectedCustBillAddress { get => selectedCustBillAddress; set => SetProperty(ref selectedCustBillAddress, value); }

        /// <summary>
        /// On the add page: the billing address is the shipping address.
        /// </summary>
        public bool IsChecked { get => isChecked; set => SetProperty(ref isChecked, value); }

        public bool IsCustomerDetailOpen { get => isCustomerDetailOpen; set => SetProperty(ref isCustomerDetailOpen, value); }
        public bool ProductsPricePopup { get => productsPricePopup; set => SetProperty(ref productsPricePopup, value); }

        /// <summary>
        /// The selected customer's products at its prices (Products Price).
        /// </summary>
        public ObservableCollection<ProductMod> CustomerPriceList { get => customerPriceList; set => SetProperty(ref customerPriceList, value); }

        public Command DataRefreshCommand { get; }
        public Command AddCommand { get; }
        public Command AddSubmitCommand { get; }
        public Command UpdateCommand { get; }
        public Command UpdateSubmitCommand { get; }
        public Command ScheduledCallCommand { get; }
        public Command SelectionChangedCommand { get; }
        public Command SortingChangedCommand { get; }
        public Command CloseCustomerDetailCommand { get; }
        public Command ProductsPriceCloseCommand { get; }
        public Command ProductsPriceCommand { get; }
        public Command NewOrderCommand { get; }

        #endregion

        #region Functions

        public void LoadCustomers()
        {
            try
            {
                // Both filters must hold: the customer's name holds the search text, and at least
                // one of the nine columns holds the grid text, ignoring case with nulls read as
                // empty. Example: search "ab" with grid text "tx" keeps a customer named "Abbot"
                // whose State is "TX". Empty text passes every row.
                var customers = objRadius360XQuery.CustomerListQuery().Where(c =>
                    (c.Customer ?? "").IndexOf(CustomerSearchBarText ?? "", StringComparison.OrdinalIgnoreCase) >= 0
                    && new[] { c.Customer, c.Acct, c.Contact, c.Phone, c.Email, c.MainAddress, c.City, c.State, c.Notes }
                        .Any(s => (s ?? "").IndexOf(GridSearchBarText ?? "", StringComparison.OrdinalIgnoreCase) >= 0));
                // A new collection replaces the list, so an order set by CustomerOnSortingChanged
                // is lost.
                Customerlist = new ObservableCollection<customerlist>(customers);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vCustomerAccountViewModel, ErrorViews.mLoadCustomers);
            }
        }

        /// <summary>
        /// Sends the customer tables' changed rows and stores the server's rows, then lists the
        /// customers again.
        /// </summary>
        async Task DataRefreshExecute()
        {
            // Without a connection nothing is sent, fetched or reloaded.
            if (!Radius360XGlobal.IsConnection())
                return;
            IsLoadingMoreItems = true;
            App.ResetTimer();
            foreach (GenericItem table in customerTables)
            {
                // Tables run one after another. The server's rows are fetched only when sending
                // the changed rows returns "done", and the modified date is reset only when that
                // answer is non-empty; otherwise the next table follows.
                if (await HttpClientController.FormulateBulk(table.m_sAPITableName) == "done")
                {
                    string result = await HttpClientController.GetSResponseString(table.m_sAPITableName);
                    if (!string.IsNullOrEmpty(result))
                        HttpClientController.ModifiedDate_Reset(table.m_sTableName, result, "Customer Sync Count: ");
                }
            }
            IsLoadingMoreItems = false;
            App.ResetTimer();
            LoadCustomers();
        }

        void CustomerSelectionChangedExecute(DataGridSelectionChangedEventArgs args)
        {
            try
            {
                // Only the first added row counts; a change that adds no row, such as a
                // deselection, keeps the previous selection.
                customerlist item = args?.AddedItems?.OfType<customerlist>().FirstOrDefault();
                if (item == null)
                    return;
                SelectedCustomer = MainDefinitions.CustomerDB.GetItem(item.Customer_Id);
                // A missing address becomes an empty Address, so the pages always have an object
                // to bind; an update then saves it through SaveAddress and points the customer at
                // it.
                SelectedCustShipAddress = MainDefinitions.AddressDB.GetItem(SelectedCustomer.ShipToAddressId) ?? new Address();
                SelectedCustBillAddress = MainDefinitions.AddressDB.GetItem(SelectedCustomer.BillToAddressId) ?? new Address();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vCustomerAccountViewModel, ErrorViews.mCustomerSelectionChangedExecute);
            }
        }

        void CustomerOnSortingChanged(NotifyCollectionChangedEventArgs e)
        {
            try
            {
                // A null result from the sort reloads the list in query order.
                var sorted = DataGridSortBehaviors.Sort(Customerlist, e);
                if (sorted == null)
                    LoadCustomers();
                else
                    Customerlist = new ObservableCollection<customerlist>(sorted);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vCustomerAccountViewModel, ErrorViews.mCustomerOnSortingChanged);
            }
        }

        async Task UpdateExecute()
        {
            try
            {
                if (SelectedCustomer == null)
                {
                    await Application.Current.MainPage.DisplayAlert("Customer", "Select a customer first.", "Ok");
                    return;
                }
                await Application.Current.MainPage.Navigation.PushAsync(new CustomerAccountUpdateView(this));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vCustomerAccountViewModel, ErrorViews.mUpdateExecute);
            }
        }

        /// <summary>
        /// Opens the Schedule Call page of the selected customer.
        /// </summary>
        async Task ScheduledCallExecute()
        {
            try
            {
                // The selected customer must also be in the current, filtered list, since the page
                // is opened with its list row.
                customerlist item = SelectedCustomer == null ? null : Customerlist.FirstOrDefault(c => c.Customer_Id == SelectedCustomer.Id);
                if (item == null)
                {
                    await Application.Current.MainPage.DisplayAlert("Customer", "Select a customer first.", "Ok");
                    return;
                }
                await Application.Current.MainPage.Navigation.PushAsync(new ShecduleCallPageView(item));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vCustomerAccountViewModel, ErrorViews.mScheduledCallExecute);
            }
        }

        /// <summary>
        /// The selected customer's products, each at the customer's own price, else its price
        /// list's.
        /// </summary>
        async Task ProductsPriceExecute()
        {
            if (SelectedCustomer == null)
            {
                await Application.Current.MainPage.DisplayAlert("Customer", "Select a customer first.", "Ok");
                return;
            }
            // The same query as the credit memo screen, with the all-products flag off.
            CustomerPriceList = new ObservableCollection<ProductMod>(objRadius360XQuery.GetCreditMemoProductList(SelectedCustomer.Id, SelectedCustomer.PriceListId, false));
            ProductsPricePopup = true;
        }

        /// <summary>
        /// A new order for the selected customer, at its stop (sales call).
        /// </summary>
        async Task NewOrderExecute()
        {
            try
            {
                // Uses the customer's first stop; a customer with no stop gets the same message as
                // no selection.
                salesCallsQueriedStops stop = SelectedCustomer == null ? null : objRadius360XQuery.GetSalesCallsQueriedStops(SelectedCustomer.Id).FirstOrDefault();
                if (stop == null)
                {
                    await Application.Current.MainPage.DisplayAlert("Customer", "Select a customer first.", "Ok");
                    return;
                }
                await Radius360XGlobal.OpenNewOrder(stop);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vCustomerAccountViewModel, ErrorViews.mNewOrderExecute);
            }
        }

        /// <summary>
        /// Empties the add page's customer and addresses.
        /// </summary>
        public void Clear()
        {
            // Empty objects rather than null, since the add page binds to them and
            // AddSubmitExecute reads SelectedCustomer.Name.
            SelectedCustomer = new Customer();
            SelectedCustShipAddress = new Address();
            SelectedCustBillAddress = new Address();
        }

        async Task AddSubmitExecute()
        {
            try
            {
                // A name is required; it also becomes the shipping and billing addressee.
                if (string.IsNullOrWhiteSpace(SelectedCustomer.Name))
                {
                    await Application.Current.MainPage.DisplayAlert("Customer", "Enter the customer's name.", "Ok");
                    return;
                }
                SelectedCustomer.ShipToAddressee = SelectedCustomer.BillToAddressee = SelectedCustomer.Name;
                // The addresses are saved first so their Ids are on the customer before it is
                // saved; the customer's new Id also becomes its BillToCustomerId, so it bills
                // itself.
                SaveShipingAddress();
                SaveBillingAddress();
                SelectedCustomer.Id = SelectedCustomer.BillToCustomerId = Guid.NewGuid().ToString("D");
                SaveCustomer();
                // A sales call links the new customer to the territory from GetTerryToryId,
                // flagged Editted so the next update sends it.
                SalesCalls salesCall = new SalesCalls { CustomerId = SelectedCustomer.Id, TerritoryId = Radius360XGlobal.GetTerryToryId(), Editted = 1, Updated = Radius360XGlobal.FormulateDate() };
                salesCall.ConvertDates();
                MainDefinitions.SalesCallsDB.SaveItem(salesCall);
                // Reloads before leaving, so the list shows the new customer.
                LoadCustomers();
                await Application.Current.MainPage.Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vCustomerAccountViewModel, ErrorViews.mAddSubmitExecute);
            }
        }

        async Task UpdateSubmitExecute()
        {
            try
            {
                // The customer keeps its Id; its addresses and fields are saved again in the same
                // order as on add.
                SaveShipingAddress();
                SaveBillingAddress();
                SaveCustomer();
                LoadCustomers();
                await Application.Current.MainPage.Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vCustomerAccountViewModel, ErrorViews.mUpdateSubmitExecute);
            }
        }

        /// <summary>
        /// The customer points at its shipping address, which a new customer's save gives an Id.
        /// </summary>
        void SaveShipingAddress()
        {
            SelectedCustomer.ShipToAddressId = SaveAddress(SelectedCustShipAddress);
        }

        /// <summary>
        /// The billing address is its own row unless the add page's box says it is the shipping
        /// address.
        /// </summary>
        void SaveBillingAddress()
        {
            // With the box checked, or both addresses holding the same Id, the customer points at
            // the shipping row and the billing object is not saved, so edits made to it are
            // dropped. Otherwise the billing object is saved and its returned Id stored.
            if (IsChecked || SelectedCustBillAddress.Id == SelectedCustShipAddress.Id)
            {
                SelectedCustomer.BillToAddressId = SelectedCustShipAddress.Id;
                return;
            }
            SelectedCustomer.BillToAddressId = SaveAddress(SelectedCustBillAddress);
        }

        void SaveCustomer()
        {
            // Editted and Updated mark the row for the next update; ConvertDates runs before the
            // save.
            SelectedCustomer.Editted = 1;
            SelectedCustomer.Updated = Radius360XGlobal.FormulateDate();
            SelectedCustomer.ConvertDates();
            MainDefinitions.CustomerDB.SaveItem(SelectedCustomer);
        }

        /// <summary>
        /// Returns the Id SaveItem gives back, which the callers store on the customer.
        /// </summary>
        static string SaveAddress(Address address)
        {
            address.Editted = 1;
            address.Updated = Radius360XGlobal.FormulateDate();
            address.ConvertDates();
            return MainDefinitions.AddressDB.SaveItem(address);
        }

        #endregion
    }
}
