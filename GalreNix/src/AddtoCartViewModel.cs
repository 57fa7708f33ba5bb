using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SignaturePad.Forms;
using Xamarin.Forms;
using static GalreNix.SalesOrderBase;

namespace GalreNix
{
    /// <summary>
    /// The cart of the Add to Cart screen (AddtoCartView) and of its cart page
    /// (ProductCartListView): the chosen customer's products at the customer's prices, each with
    /// its case stepper; the lines with a quantity are the cart. Save keeps the cart on the device
    /// as the customer's unsent order (UnsentSalesOrderLocal and its UnsentSalesOrderItemLocal
    /// lines, which Unsent Orders lists); Submit turns it into a submitted SalesOrder with its
    /// SalesOrderItem rows, which the next update sends, and drops the unsent order.
    /// </summary>
    public partial class AddtoCartViewModel : NewOrderViewModel
    {
        const string TAG = "AddtoCartViewModel";

        List<customerlist> customerAccountsDB;
        customerlist customerModel;
        OrderGuideItem productDetail;
        bool isVisibleProductDetail;
        bool isVisibleCustomerPopup;
        bool isUnsetOrderView;
        bool isOpenCalander;
        bool isAdvanceFilterOpen;
        bool popupSignatureIsOpen;
        bool isBillSummaryExpanded = true;
        int spanCount = 1;
        ObservableCollection<OrderGuideItem> cartList = new ObservableCollection<OrderGuideItem>();
        ObservableCollection<ProductCustomInfoModel> productCustomFieldList = new ObservableCollection<ProductCustomInfoModel>();
        ObservableCollection<ProductCustomInfoModel> advanceFilterList = new ObservableCollection<ProductCustomInfoModel>();
        double gross;
        double discountTotal;
        double netTotal;
        double stTotal;
        double totalOrderGuideAmount;
        List<ShipMethods> shipMethods;
        ShipMethods shipMethod;
        string poNumber = "";
        string repNotes = "";
        string processNotes = "";
        /// <summary>
        /// The customer's signature (PNG, Base64) taken on the cart page; Submit keeps it with the
        /// order.
        /// </summary>
        string m_sSignature;

        public AddtoCartViewModel(string sourcePage, string customerId)
            : base(new salesCallsQueriedStops(), ETemplate.Template1, false)
        {
            try
            {
                SetDynamicProperty(EnumMenu.AddtoCart.ToString(), EnumGridName.AddToCartCustomerGrid.ToString());
                Title = MenuBarViewModel.GetValueFromDescription(EnumMenu.AddtoCart);
                CustomerAccountsDB = objRadius360XQuery.CustomerListQuery();
                ShipMethods = (MainDefinitions.ShipMethodsDB.GetItems() ?? new List<ShipMethods>()).Where(s => s.IsDeleted == 0).ToList();
                MinimumDate = DateTime.Today;
                MaximumDate = DateTime.Today.AddDays(365);
                ShowCustomerPopupCommand = new Command(() => IsVisibleCustomerPopup = true);
                CloseProductDetailCommand = new Command(() => IsVisibleProductDetail = false);
                ProductCartListCommand = new Command(async () => await ProductCartListExecute());
                DeleteCartCommand = new Command(async () => await DeleteExecute());
                ClearCartCommand = new Command(ClearExecute);
                ShowBillSummaryCommand = new Command<string>(sShow => IsBillSummaryExpanded = bool.Parse(sShow));
                DeleteItemCommand = new Command<View>(DeleteItemExecute);
                SaveCommand = new Command(async () => await SaveDataExecute());
                SubmitCommand = new Command(async () => await SubmitExecute());
                SignatureCommand = new Command(() => PopupSignatureIsOpen = true);
                SignatureDoneCommand = new Command<StackLayout>(async stack => await SignatureDoneExecute(stack));
                BackCommand = new Command(async () => await BackExecute());
                OpenCalendarCommand = new Command(() => IsOpenCalander = !IsOpenCalander);
                CancelCalanderCommand = new Command(() => IsOpenCalander = false);
                AdvanceFilterCommand = new Command(() => IsAdvanceFilterOpen = !IsAdvanceFilterOpen);
                ClearAdvanceFilterCommand = new Command(() => ResetFilterCommand.Execute(null));
                ProductCustomFieldListItemTapCommand = new Command<Label>(label => FilterByCustomInfo(row => row.ProductCustomFieldName == label?.Text));
                ProductCustomInfoListItemTapCommand = new Command<Label>(label => FilterByCustomInfo(row => row.ProductCustomInfoName == label?.Text));
                Logger.LogInfo(TAG, "Cart opened from {0}", sourcePage);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductDetailsViewModel, ErrorViews.mProductDetailsViewModel);
            }
        }

        public override bool IsAddToCardViewModel => true;

        /// <summary>
        /// The cart does not take up the stop's working order of New Order: its own is the
        /// customer's unsent order (CheckUnsentSalesOrderLocal).
        /// </summary>
        protected override SalesOrder GetSalesOrderLocalDetail() => null;

        #region Properties

        /// <summary>
        /// The rep's customers, one of which the cart is for.
        /// </summary>
        public List<customerlist> CustomerAccountsDB { get => customerAccountsDB; set => SetProperty(ref customerAccountsDB, value); }

        /// <summary>
        /// The cart's customer: choosing one lists its products at its prices, with the quantities
        /// of its unsent order.
        /// </summary>
        public customerlist CustomerModel
        {
            get => customerModel;
            set
            {
                if (SetProperty(ref customerModel, value) && value != null)
                    SelectCustomer(value);
            }
        }

        public bool IsVisibleCustomerPopup { get => isVisibleCustomerPopup; set => SetProperty(ref isVisibleCustomerPopup, value); }

        /// <summary>
        /// Opened from Unsent Orders: deleting or submitting the cart goes back to that list.
        /// </summary>
        public bool IsUnsetOrderView { get => isUnsetOrderView; set => SetProperty(ref isUnsetOrderView, value); }

        /// <summary>
        /// The product whose detail is open; its stepper changes this line.
        /// </summary>
        public OrderGuideItem ProductDetail { get => productDetail; set => SetProperty(ref productDetail, value); }
        public bool IsVisibleProductDetail { get => isVisibleProductDetail; set => SetProperty(ref isVisibleProductDetail, value); }

        /// <summary>
        /// The columns of the product cards (the screen sets it from its width).
        /// </summary>
        public int SpanCount { get => spanCount; set => SetProperty(ref spanCount, value); }

        /// <summary>
        /// The lines with a quantity.
        /// </summary>
        public ObservableCollection<OrderGuideItem> CartList { get => cartList; set => SetProperty(ref cartList, value); }

        /// <summary>
        /// The custom fields of the product whose detail is open, and those of all products that
        /// the advanced filter offers.
        /// </summary>
        public ObservableCollection<ProductCustomInfoModel> ProductCustomFieldList { get => productCustomFieldList; set => SetProperty(ref productCustomFieldList, value); }
        public ObservableCollection<ProductCustomInfoModel> AdvanceFilterList { get => advanceFilterList; set => SetProperty(ref advanceFilterList, value); }
        public bool IsAdvanceFilterOpen { get => isAdvanceFilterOpen; set => SetProperty(ref isAdvanceFilterOpen, value); }

        /// <summary>
        /// The cart's totals: the price before discount, the discount, the price after it, the
        /// sales tax and the total.
        /// </summary>
        public double Gross { get => gross; set => SetProperty(ref gross, value); }
        public double DiscountTotal { get => discountTotal; set => SetProperty(ref discountTotal, value); }
        public double NetTotal { get => netTotal; set => SetProperty(ref netTotal, value); }
        public double STTotal { get => stTotal; set => SetProperty(ref stTotal, value); }
        public double TotalOrderGuideAmount { get => totalOrderGuideAmount; set => SetProperty(ref totalOrderGuideAmount, value); }

        /// <summary>
        /// The order's fields on the cart page.
        /// </summary>
        public List<ShipMethods> ShipMethods { get => shipMethods; set => SetProperty(ref shipMethods, value); }
        public ShipMethods ShipMethod { get => shipMethod; set { if (SetProperty(ref shipMethod, value)) IsDataChanged = true; } }
        public string PoNumber { get => poNumber; set { if (SetProperty(ref poNumber, value)) IsDataChanged = true; } }
        public string RepNotes { get => repNotes; set { if (SetProperty(ref repNotes, value)) IsDataChanged = true; } }
        public string ProcessNotes { get => processNotes; set { if (SetProperty(ref processNotes, value)) IsDataChanged = true; } }
        public bool IsOpenCalander { get => isOpenCalander; set => SetProperty(ref isOpenCalander, value); }
        public DateTime MinimumDate { get; }
        public DateTime MaximumDate { get; }
        public bool PopupSignatureIsOpen { get => popupSignatureIsOpen; set => SetProperty(ref popupSignatureIsOpen, value); }

        /// <summary>
        /// The bill summary shows the cart's lines and totals, or only its header.
        /// </summary>
        public bool IsBillSummaryExpanded { get => isBillSummaryExpanded; set => SetProperty(ref isBillSummaryExpanded, value); }

        /// <summary>
        /// The customer as the cart page shows it.
        /// </summary>
        public string CustomerName => CustomerModel?.Customer;
        public string Phone => CustomerModel?.Phone;
        public string BillToAddress => FormatAddress(MainDefinitions.AddressDB.GetItem(MainDefinitions.CustomerDB.GetItem(CustomerModel?.Customer_Id ?? "")?.BillToAddressId ?? ""));
        public string ShipToAddress => FormatAddress(MainDefinitions.AddressDB.GetItem(CustomerModel?.ShipToAddressId ?? ""));

        /// <summary>
        /// Set when a quantity or a field of the order changed since the cart was saved.
        /// </summary>
        public bool IsDataChanged { get; set; }

        public Command ShowCustomerPopupCommand { get; }
        public Command CloseProductDetailCommand { get; }
        public Command ProductCartListCommand { get; }
        public Command DeleteCartCommand { get; }
        public Command ClearCartCommand { get; }
        public Command ShowBillSummaryCommand { get; }
        public Command DeleteItemCommand { get; }
        public new Command SaveCommand { get; }
        public Command SubmitCommand { get; }
        public Command SignatureCommand { get; }
        public Command SignatureDoneCommand { get; }
        public Command BackCommand { get; }
        public Command OpenCalendarCommand { get; }
        public Command CancelCalanderCommand { get; }
        public Command AdvanceFilterCommand { get; }
        public Command ClearAdvanceFilterCommand { get; }
        public Command ProductCustomFieldListItemTapCommand { get; }
        public Command ProductCustomInfoListItemTapCommand { get; }

        #endregion

        #region The customer and its cart

        /// <summary>
        /// The phones show one card a row; the screen's size change sets more.
        /// </summary>
        public void SetSpanCount()
        {
            SpanCount = Device.Idiom == TargetIdiom.Phone ? 1 : 2;
        }

        void SelectCustomer(customerlist customer)
        {
            try
            {
                IsVisibleCustomerPopup = false;
                SetStop(objRadius360XQuery.GetSalesCallsQueriedStops(customer.Customer_Id).FirstOrDefault()
                    ?? new salesCallsQueriedStops { CustomerId = customer.Customer_Id });
                foreach (OrderGuideItem item in m_lAllItems)
                    item.PriceCode = item.Package;
                AdvanceFilterList = new ObservableCollection<ProductCustomInfoModel>(m_lAllItems.SelectMany(i => objRadius360XQuery.GetProductCustomInfo(i.ProductId))
                    .GroupBy(r => r.ProductCustomFieldName + "/" + r.ProductCustomInfoName).Select(g => g.First()));
                CheckUnsentSalesOrderLocal();
                OnPropertyChanged(nameof(CustomerName));
                OnPropertyChanged(nameof(Phone));
                OnPropertyChanged(nameof(BillToAddress));
                OnPropertyChanged(nameof(ShipToAddress));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductDetailsViewModel, ErrorViews.mAGetProductList);
            }
        }

        /// <summary>
        /// The customer's unsent order: its fields and its lines' quantities come back.
        /// </summary>
        void CheckUnsentSalesOrderLocal()
        {
            try
            {
                UnsentSalesOrderLocal cart = GetUnsentLocal();
                PoNumber = cart?.PONumber ?? "";
                RepNotes = cart?.RepNotes ?? "";
                ProcessNotes = cart?.ProcessNotes ?? "";
                ShipMethod = ShipMethods.FirstOrDefault(s => s.Id == cart?.ShipMethodId);
                if (cart != null && DateTime.TryParse(cart.ShipDate, out DateTime dtShip))
                    SelectedDate = dtShip;
                if (cart != null)
                {
                    foreach (UnsentSalesOrderItemLocal line in GetUnsentLines(cart.Id))
                    {
                        OrderGuideItem item = m_lAllItems.FirstOrDefault(i => i.ProductId == line.ProductId);
                        if (item == null)
                            continue;
                        item.UnsentSalesOrderItemLocalId = line.Id;
                        item.CaseQty = line.Quantity;
                        UpdateLineTotal(item);
                    }
                }
                UpdateDragableList(null);
                IsDataChanged = false;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductDetailsViewModel, ErrorViews.mACheckUnsentSalesOrderLocal);
            }
        }

        UnsentSalesOrderLocal GetUnsentLocal()
        {
            return MainLib.UnsentSalesOrderLocalDB.GetItemsFromIdOfField("CustomerId", CustomerModel?.Customer_Id ?? "").FirstOrDefault(o => o.IsDeleted == 0);
        }

        static List<UnsentSalesOrderItemLocal> GetUnsentLines(string sCartId)
        {
            return MainLib.UnsentSalesOrderItemLocalDB.GetItemsFromIdOfField("SalesOrderId", sCartId).Where(l => l.IsDeleted == 0).ToList();
        }

        static string FormatAddress(Address address)
        {
            return address == null ? "" : string.Join(", ", new[] { address.MainAddress, address.City, address.State, address.PostalCode }.Where(s => !string.IsNullOrEmpty(s)));
        }

        #endregion

        #region Quantities and totals

        /// <summary>
        /// A line's quantity changed: the cart's lines and totals are taken again.
        /// </summary>
        public void UpdateDragableList(OrderGuideItem item)
        {
            try
            {
                Calculations();
                List<OrderGuideItem> lines = m_lAllItems.Where(i => i.CaseQty + i.UnitQty > 0).ToList();
                CartList = new ObservableCollection<OrderGuideItem>(lines);
                Gross = Math.Round(lines.Sum(i => i.Gross), 2);
                DiscountTotal = Math.Round(lines.Sum(i => i.DiscountTotal), 2);
                NetTotal = Math.Round(lines.Sum(i => i.NetTotal), 2);
                STTotal = TaxTotal;
                TotalOrderGuideAmount = GrandTotal;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductDetailsViewModel, ErrorViews.mGetOrderQty);
            }
        }

        public void AlertForSaveData()
        {
            IsDataChanged = true;
        }

        /// <summary>
        /// The ship date picked on the cart page's calendar.
        /// </summary>
        public void CalendarDateSelection(DateTime dtSelected)
        {
            SelectedDate = dtSelected;
            IsOpenCalander = false;
            IsDataChanged = true;
        }

        /// <summary>
        /// Empties the cart (the unsent order stays until the cart is saved or deleted).
        /// </summary>
        void ClearExecute()
        {
            ClearCommand.Execute(null);
            AlertForSaveData();
            UpdateDragableList(null);
        }

        /// <summary>
        /// The Delete of a cart line: its quantity goes.
        /// </summary>
        void DeleteItemExecute(View view)
        {
            if (view?.BindingContext is OrderGuideItem item)
            {
                item.CaseQty = 0;
                item.UnitQty = 0;
                UpdateLineTotal(item);
                AlertForSaveData();
                UpdateDragableList(item);
            }
        }

        #endregion

        #region Product detail and custom fields

        /// <summary>
        /// The custom fields of the product whose detail is open.
        /// </summary>
        public void GetProductCustomFieldList(string sProductId)
        {
            try
            {
                ProductCustomFieldList = new ObservableCollection<ProductCustomInfoModel>(objRadius360XQuery.GetProductCustomInfo(sProductId));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductDetailsViewModel, ErrorViews.mAGetProductCustomFieldList);
            }
        }

        /// <summary>
        /// The advanced filter keeps the products with a custom field or value that was tapped.
        /// </summary>
        void FilterByCustomInfo(Func<ProductCustomInfoModel, bool> match)
        {
            SalesCallsQueriedStopItems = new ObservableCollection<OrderGuideItem>(SalesCallsQueriedStopItems.Where(i => objRadius360XQuery.GetProductCustomInfo(i.ProductId).Any(match)));
            IsAdvanceFilterOpen = false;
        }

        #endregion

        #region The cart page

        async Task ProductCartListExecute()
        {
            try
            {
                if (CustomerModel == null)
                {
                    await Application.Current.MainPage.DisplayAlert("", "Please select a customer.", "Ok");
                    return;
                }
                await Application.Current.MainPage.Navigation.PushAsync(new ProductCartListView { BindingContext = this });
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductDetailsViewModel, ErrorViews.mAProductCartListExecute);
            }
        }

        /// <summary>
        /// Leaving the cart page with changes not saved asks whether to save them.
        /// </summary>
        async Task BackExecute()
        {
            try
            {
                if (IsDataChanged && CartList.Count > 0
                    && await Application.Current.MainPage.DisplayAlert("Cart", "Save the changes to the cart?", "Yes", "No"))
                {
                    await SaveDataExecute();
                }
                await Application.Current.MainPage.Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductDetailsViewModel, ErrorViews.mABackExecute);
            }
        }

        /// <summary>
        /// Keeps the cart as the customer's unsent order: the order's fields and total, and a line
        /// a product with a quantity; the lines taken out of the cart go.
        /// </summary>
        async Task SaveDataExecute()
        {
            try
            {
                if (CartList.Count == 0)
                {
                    await Application.Current.MainPage.DisplayAlert("Order", "Enter a quantity for at least one item.", "Ok");
                    return;
                }
                UpdateUnsentLocal();
                IsDataChanged = false;
                await Application.Current.MainPage.DisplayAlert("Cart", "The cart is saved; Unsent Orders lists it until it is submitted.", "Ok");
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductDetailsViewModel, ErrorViews.mASaveDataExecute);
            }
        }

        void UpdateUnsentLocal()
        {
            string sNow = Radius360XGlobal.FormulateDate();
            UnsentSalesOrderLocal cart = GetUnsentLocal() ?? new UnsentSalesOrderLocal { CustomerId = CustomerModel.Customer_Id, Inserted = sNow };
            cart.SalesCallId = SalesCallsQueriedStops.SalesCallId ?? "";
            cart.TerritoryId = Radius360XGlobal.GetTerryToryId();
            cart.Status = OrderStatus.Working;
            SetOrderFields(cart);
            cart.TxnDate = sNow;
            cart.Updated = sNow;
            cart.TotalAmount = TotalOrderGuideAmount.ToString(System.Globalization.CultureInfo.InvariantCulture);
            cart.ConvertDates();
            MainLib.UnsentSalesOrderLocalDB.SaveItem(cart);

            List<UnsentSalesOrderItemLocal> oldLines = GetUnsentLines(cart.Id);
            foreach (UnsentSalesOrderItemLocal old in oldLines.Where(o => !CartList.Any(i => i.ProductId == o.ProductId)))
                MainLib.UnsentSalesOrderItemLocalDB.DeleteItem(old.Id);
            int nLine = 0;
            foreach (OrderGuideItem item in CartList)
            {
                UnsentSalesOrderItemLocal line = oldLines.FirstOrDefault(o => o.ProductId == item.ProductId) ?? new UnsentSalesOrderItemLocal { SalesOrderId = cart.Id, Inserted = sNow };
                line.RadiusLineNumber = line.ClientLineNumber = ++nLine;
                line.ProductId = item.ProductId;
                line.PackageId = item.PackageId;
                line.PriceListId = item.PriceListId;
                line.Price = item.Price;
                line.Quantity = item.CaseQty;
                line.TxnDate = sNow;
                line.Updated = sNow;
                line.ConvertDates();
                item.UnsentSalesOrderItemLocalId = MainLib.UnsentSalesOrderItemLocalDB.SaveItem(line);
            }
            Logger.LogInfo(TAG, "Cart of {0} kept with {1} lines", CustomerModel.Customer, nLine);
        }

        void SetOrderFields(SalesOrderBase order)
        {
            if (order is SalesOrder salesOrder)
            {
                salesOrder.PONumber = PoNumber ?? "";
                salesOrder.RepNotes = RepNotes ?? "";
                salesOrder.ProcessNotes = ProcessNotes ?? "";
                salesOrder.ShipMethodId = ShipMethod?.Id ?? "";
            }
            else if (order is SalesOrderLocal local)
            {
                local.PONumber = PoNumber ?? "";
                local.RepNotes = RepNotes ?? "";
                local.ProcessNotes = ProcessNotes ?? "";
                local.ShipMethodId = ShipMethod?.Id ?? "";
                local.ShipDate = Radius360XGlobal.FormulateDateGivenDate(SelectedDate);
            }
        }

        /// <summary>
        /// The cart becomes a submitted order, which the next update sends; the customer's signature
        /// is kept with it, and the unsent order goes.
        /// </summary>
        async Task SubmitExecute()
        {
            try
            {
                if (CartList.Count == 0)
                {
                    await Application.Current.MainPage.DisplayAlert("Order", "Enter a quantity for at least one item.", "Ok");
                    return;
                }
                if (!await Application.Current.MainPage.DisplayAlert("Submit Order", "Submit the order of " + TotalOrderGuideAmount.ToString("C2") + "?", "Yes", "No"))
                    return;
                SalesOrder submitted = null;
                if (!await InsertSalesOrderAndItem(OrderStatus.Submitted, order => { SetOrderFields(order); submitted = order; }))
                    return;
                SaveSalesOrderDocument(submitted.Id);
                DeleteUnsentLocal();
                ClearExecute();
                IsDataChanged = false;
                await Application.Current.MainPage.DisplayAlert("Order", "The order is submitted; the next update sends it.", "Ok");
                await Application.Current.MainPage.Navigation.PopAsync();
                RefresListAfterDelete();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductDetailsViewModel, ErrorViews.mASubmitExecute);
            }
        }

        /// <summary>
        /// The customer's signature, as a document of the order (StopDocument).
        /// </summary>
        void SaveSalesOrderDocument(string sOrderId)
        {
            if (string.IsNullOrEmpty(m_sSignature) || string.IsNullOrEmpty(sOrderId))
                return;
            var document = new StopDocument { StopId = sOrderId, DocumentNumber = sOrderId, DocumentType = "Signature", Document = m_sSignature, Editted = 1, Updated = Radius360XGlobal.FormulateDate() };
            MainLib.StopDocumentDB.SaveItem(document);
            m_sSignature = null;
        }

        /// <summary>
        /// Takes the signature drawn on the pad of the popup; a blank pad is refused.
        /// </summary>
        async Task SignatureDoneExecute(StackLayout stack)
        {
            try
            {
                SignaturePadView pad = stack?.Children.OfType<SignaturePadView>().FirstOrDefault();
                if (pad == null || pad.IsBlank)
                {
                    await Application.Current.MainPage.DisplayAlert("Signature", "Please sign before Done.", "Ok");
                    return;
                }
                using (Stream image = await pad.GetImageStreamAsync(SignatureImageFormat.Png))
                using (var buffer = new MemoryStream())
                {
                    await image.CopyToAsync(buffer);
                    m_sSignature = Convert.ToBase64String(buffer.ToArray());
                }
                PopupSignatureIsOpen = false;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductDetailsViewModel, ErrorViews.mASignatureDoneExecute);
            }
        }

        /// <summary>
        /// Deletes the customer's unsent order and empties the cart.
        /// </summary>
        async Task DeleteExecute()
        {
            try
            {
                if (GetUnsentLocal() == null)
                {
                    ClearExecute();
                    return;
                }
                if (!await Application.Current.MainPage.DisplayAlert("Delete Order", "Delete the unsent order of " + CustomerModel.Customer + "?", "Yes", "No"))
                    return;
                DeleteUnsentLocalOrder();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductDetailsViewModel, ErrorViews.mADeleteExecute);
            }
        }

        void DeleteUnsentLocalOrder()
        {
            DeleteUnsentLocal();
            ClearExecute();
            IsDataChanged = false;
            RefresListAfterDelete();
        }

        void DeleteUnsentLocal()
        {
            UnsentSalesOrderLocal cart = GetUnsentLocal();
            if (cart == null)
                return;
            foreach (UnsentSalesOrderItemLocal line in GetUnsentLines(cart.Id))
                MainLib.UnsentSalesOrderItemLocalDB.DeleteItem(line.Id);
            MainLib.UnsentSalesOrderLocalDB.DeleteItem(cart.Id);
        }

        /// <summary>
        /// A cart opened from Unsent Orders goes back to that list once it is deleted or sent.
        /// </summary>
        void RefresListAfterDelete()
        {
            if (IsUnsetOrderView && MenuGrid != null)
            {
                MenuGrid.Children.Clear();
                MenuGrid.Children.Add(new UnsetOrderView(MenuGrid));
            }
        }

        #endregion
    }
}
