using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Telerik.XamarinForms.DataGrid;
using static GalreNix.SalesOrderBase;

namespace GalreNix
{
    /// <summary>
    /// The order taken at a stop (NewOrderTemp1, 2 and 3): the products of the customer's order
    /// guide, or every product of the customer's price list for a blank order, each priced from
    /// the customer's prices and price list. Quantities are in cases and units; the steppers and
    /// the price entries keep the line totals, Calculations the order's. Save keeps the order as a
    /// working SalesOrder with its SalesOrderItem rows (Editted = 1, sent by the next update) and
    /// brings it back when the stop's order is opened again; Submit stores it as submitted and goes
    /// on to the after-submit page.
    /// </summary>
    public partial class NewOrderViewModel : BaseViewModel
    {
        const string TAG = "NewOrderViewModel";

        /// <summary>
        /// The line whose quantity UnitQtyChanged reports on, the stop's customer, and the client
        /// option whose message it shows.
        /// </summary>
        OrderGuideItem model;
        salesCallsQueriedStops customer;
        ClientOption clientOption;
        /// <summary>
        /// The stop's customer row: its price list and warehouse.
        /// </summary>
        Customer m_cuCustomer;

        readonly bool m_bIsOrderGuide;
        readonly ETemplate m_eTemplate;
        /// <summary>
        /// Every line of the order; SalesCallsQueriedStopItems shows those the filter keeps.
        /// </summary>
        protected List<OrderGuideItem> m_lAllItems = new List<OrderGuideItem>();
        /// <summary>
        /// The stop's saved working order, which Save updates and Delete removes.
        /// </summary>
        SalesOrder m_soSavedOrder;

        salesCallsQueriedStops salesCallsQueriedStops;
        ObservableCollection<OrderGuideItem> salesCallsQueriedStopItems = new ObservableCollection<OrderGuideItem>();
        ObservableCollection<OrderGuideItem> sourceTotalQTYOrder = new ObservableCollection<OrderGuideItem>();
        ObservableCollection<PricePicker> pricePopupItems = new ObservableCollection<PricePicker>();
        ObservableCollection<SalesTax> salesTaxList = new ObservableCollection<SalesTax>();
        ObservableCollection<ProductMod> productListSearch = new ObservableCollection<ProductMod>();
        ObservableCollection<ProductMod> pProductListSearch = new ObservableCollection<ProductMod>();
        List<Territory> reps = new List<Territory>();
        Territory selectedRep;
        List<GridFilter> gridFilterList;
        GridFilter gridFilterModel;
        string productSearchBarText = "";
        string selectedProductId;
        string qtyIncrement;
        bool pricePopupIsOpen;
        bool taxDetailIsOpen;
        bool addProductListItemIsOpen;
        bool isEditableRep;
        bool isLoadedView;
        bool isHeaderVisible = true;
        bool isFilterOpen;
        bool isOpenProductInfo;
        Product productInfo;
        List<ProductTypes> productTypeList;
        ProductTypes selectedProductType;
        List<Warehouse> warehouses;
        double subTotal;
        double taxTotal;
        double grandTotal;
        DateTime selectedDate = DateTime.Today.AddDays(1);

        public NewOrderViewModel(salesCallsQueriedStops objsalesCallsQueriedStops, ETemplate eTemplate, bool isOrderGuideOrBlank)
        {
            try
            {
                m_bIsOrderGuide = isOrderGuideOrBlank;
                m_eTemplate = eTemplate;
                SalesCallsQueriedStops = customer = objsalesCallsQueriedStops ?? new salesCallsQueriedStops();
                m_cuCustomer = MainDefinitions.CustomerDB.GetItem(customer.CustomerId) ?? new Customer();
                Title = m_cuCustomer.Name;
                new RouteModel().m_sSelectCustomerGUID = customer.CustomerId;
                SetDynamicProperty(EnumMenu.NewOrder.ToString(), EnumGridName.NewOrderTemp1Grid.ToString(), EnumGridName.NewOrderTemp1OrderGuidProductGrid.ToString());
                QtyIncrement = Radius360XGlobal.QtyIncrement.ToString(CultureInfo.InvariantCulture);
                Reps = MainDefinitions.TerritoryDB.GetItems() ?? new List<Territory>();
                SelectedRep = Reps.FirstOrDefault(r => r.Id == Radius360XGlobal.GetTerryToryId());
                GridFilterList = new List<GridFilter> {
                    new GridFilter { FilterColumnName = "Sku", FilterColumnId = "Sku" },
                    new GridFilter { FilterColumnName = "Name", FilterColumnId = "ProductName" },
                    new GridFilter { FilterColumnName = "Description", FilterColumnId = "ProductDesc" } };
                GridFilterModel = GridFilterList[0];

                BackNavigationCommand = new Command(async () => await BackNavigationExecute());
                SaveAllCommand = new Command(async () => await SaveAllExecute());
                SubmitOrderCommand = new Command(async () => await SaveOrderExecute());
                ClearCommand = new Command(ClearExecute);
                DeleteCommand = new Command(async () => await DeleteExecute());
                TaxDetailCommand = new Command(() => TaxDetailIsOpen = !TaxDetailIsOpen);
                SaveCommand = new Command<View>(SaveExecute);
                SaveCommandPrice = new Command<View>(view => OpenPricePopup(view?.BindingContext as OrderGuideItem));
                SelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>(args => OpenPricePopup(args?.AddedItems?.OfType<OrderGuideItem>().FirstOrDefault()));
                AllProductCommand = new Command(() => OpenAddProduct(false));
                PoductFromPriceListCommand = new Command(() => OpenAddProduct(true));
                NewItemAddCloseCommand = new Command(NewItemAddCloseExecute);
                ScanItemsCommand = new Command(ScanItemsExecute);
                ShowHideHadderCommand = new Command(() => IsHeaderVisible = !IsHeaderVisible);
                FilterOpenCloseCommand = new Command(() => IsFilterOpen = !IsFilterOpen);
                FilterCommand = new Command(() => { IsFilterOpen = false; FilterListItems(); });
                ResetFilterCommand = new Command(() => { SelectedProductType = null; ProductSearchBarText = ""; IsFilterOpen = false; FilterListItems(); });
                ClearSearchCommand = new Command(() => ProductSearchBarText = "");
                ProductInfoCommand = new Command<View>(ProductInfoExecute);
                CloseProductInfoCommand = new Command(() => IsOpenProductInfo = false);
                SelectWarehouseCommand = new Command<View>(async view => await SelectWarehouseExecute(view?.BindingContext as OrderGuideItem));
                ProductTypeList = MainDefinitions.ProductTypesDB.GetItems() ?? new List<ProductTypes>();
                Warehouses = MainDefinitions.WarehouseDB.GetItems() ?? new List<Warehouse>();

                LoadSalesCallsQueriedStopItems();
                IsLoadedView = true;
                Logger.LogInfo(TAG, "New order for {0}, {1}", m_cuCustomer.Name, m_bIsOrderGuide ? "order guide" : "blank order");
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vNewOrderViewModel, ErrorViews.mNewOrderViewModel);
            }
        }

        #region Properties

        public salesCallsQueriedStops SalesCallsQueriedStops { get => salesCallsQueriedStops; set => SetProperty(ref salesCallsQueriedStops, value); }

        /// <summary>
        /// The lines of the order that the grid shows.
        /// </summary>
        public ObservableCollection<OrderGuideItem> SalesCallsQueriedStopItems { get => salesCallsQueriedStopItems; set => SetProperty(ref salesCallsQueriedStopItems, value); }

        /// <summary>
        /// The order's total row: the case and unit totals of all lines.
        /// </summary>
        public ObservableCollection<OrderGuideItem> SourceTotalQTYOrder { get => sourceTotalQTYOrder; set => SetProperty(ref sourceTotalQTYOrder, value); }

        /// <summary>
        /// The product whose prices the price popup lists.
        /// </summary>
        public string SelectedProductId { get => selectedProductId; set => SetProperty(ref selectedProductId, value); }
        public ObservableCollection<PricePicker> PricePopupItems { get => pricePopupItems; set => SetProperty(ref pricePopupItems, value); }
        public bool PricePopupIsOpen { get => pricePopupIsOpen; set => SetProperty(ref pricePopupIsOpen, value); }

        public ObservableCollection<SalesTax> SalesTaxList { get => salesTaxList; set => SetProperty(ref salesTaxList, value); }
        public bool TaxDetailIsOpen { get => taxDetailIsOpen; set => SetProperty(ref taxDetailIsOpen, value); }
        public double SubTotal { get => subTotal; set => SetProperty(ref subTotal, value); }
        public double TaxTotal { get => taxTotal; set => SetProperty(ref taxTotal, value); }
        public double GrandTotal { get => grandTotal; set => SetProperty(ref grandTotal, value); }

        /// <summary>
        /// The ship date of the order.
        /// </summary>
        public DateTime SelectedDate { get => selectedDate; set => SetProperty(ref selectedDate, value); }

        /// <summary>
        /// The step of the quantity steppers, as the increment entry shows it.
        /// </summary>
        public string QtyIncrement
        {
            get => qtyIncrement;
            set
            {
                if (SetProperty(ref qtyIncrement, value) && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double dbIncrement) && dbIncrement > 0)
                    Radius360XGlobal.QtyIncrement = dbIncrement;
            }
        }

        /// <summary>
        /// The reps (territories) an order can be taken for, and the one this order is for; the
        /// rep picker becomes editable once it has the focus.
        /// </summary>
        public List<Territory> Reps { get => reps; set => SetProperty(ref reps, value); }
        public Territory SelectedRep { get => selectedRep; set => SetProperty(ref selectedRep, value); }
        public bool IsEditableRep { get => isEditableRep; set => SetProperty(ref isEditableRep, value); }

        /// <summary>
        /// False until the lines are loaded; a page that clears it has UpdateMasterTable load
        /// them again when it appears.
        /// </summary>
        public bool IsLoadedView { get => isLoadedView; set => SetProperty(ref isLoadedView, value); }

        /// <summary>
        /// The cart's view model (AddtoCartViewModel) answers true; the steppers then update the
        /// cart instead of the order.
        /// </summary>
        public virtual bool IsAddToCardViewModel => false;

        /// <summary>
        /// The column the search looks in, and the text it looks for.
        /// </summary>
        public List<GridFilter> GridFilterList { get => gridFilterList; set => SetProperty(ref gridFilterList, value); }
        public GridFilter GridFilterModel { get => gridFilterModel; set { if (SetProperty(ref gridFilterModel, value)) FilterListItems(); } }
        public string ProductSearchBarText { get => productSearchBarText; set { if (SetProperty(ref productSearchBarText, value)) FilterListItems(); } }

        /// <summary>
        /// The products that can be added to the order: all products (ProductListSearch), or the
        /// customer's price list (PProductListSearch).
        /// </summary>
        public ObservableCollection<ProductMod> ProductListSearch { get => productListSearch; set => SetProperty(ref productListSearch, value); }
        public ObservableCollection<ProductMod> PProductListSearch { get => pProductListSearch; set => SetProperty(ref pProductListSearch, value); }
        public bool AddProductListItemIsOpen { get => addProductListItemIsOpen; set => SetProperty(ref addProductListItemIsOpen, value); }

        public Command BackNavigationCommand { get; }
        public Command SaveAllCommand { get; }
        public Command SubmitOrderCommand { get; }
        public Command ClearCommand { get; }
        public Command DeleteCommand { get; }
        public Command TaxDetailCommand { get; }
        public Command SaveCommand { get; }
        public Command SaveCommandPrice { get; }
        public Command SelectionChangedCommand { get; }
        public Command AllProductCommand { get; }
        public Command PoductFromPriceListCommand { get; }
        public Command NewItemAddCloseCommand { get; }
        public Command ScanItemsCommand { get; }
        public Command ShowHideHadderCommand { get; }
        public Command FilterOpenCloseCommand { get; }
        public Command FilterCommand { get; }
        public Command ResetFilterCommand { get; }
        public Command ClearSearchCommand { get; }
        public Command ProductInfoCommand { get; }
        public Command CloseProductInfoCommand { get; }
        public Command SelectWarehouseCommand { get; }

        /// <summary>
        /// The header of the page (rep, increment) is shown or hidden.
        /// </summary>
        public bool IsHeaderVisible { get => isHeaderVisible; set { if (SetProperty(ref isHeaderVisible, value)) OnPropertyChanged(nameof(IsHeaderHidden)); } }
        public bool IsHeaderHidden => !IsHeaderVisible;

        /// <summary>
        /// The filter popup, and the product type the lines are filtered by.
        /// </summary>
        public bool IsFilterOpen { get => isFilterOpen; set => SetProperty(ref isFilterOpen, value); }
        public List<ProductTypes> ProductTypeList { get => productTypeList; set => SetProperty(ref productTypeList, value); }
        public ProductTypes SelectedProductType { get => selectedProductType; set => SetProperty(ref selectedProductType, value); }
        public List<Warehouse> Warehouses { get => warehouses; set => SetProperty(ref warehouses, value); }

        /// <summary>
        /// The product whose information is open.
        /// </summary>
        public bool IsOpenProductInfo { get => isOpenProductInfo; set => SetProperty(ref isOpenProductInfo, value); }
        public Product ProductInfo { get => productInfo; set => SetProperty(ref productInfo, value); }

        #endregion

        #region Lines

        /// <summary>
        /// The lines of the order: the stop's order guide or the customer's price list, with the
        /// quantities of the stop's saved working order.
        /// </summary>
        void LoadSalesCallsQueriedStopItems()
        {
            try
            {
                m_lAllItems = objRadius360XQuery.GetOrderProducts(SalesCallsQueriedStops, m_cuCustomer.PriceListId, m_bIsOrderGuide)
                    .Select(NewLine).Where(item => item != null).ToList();
                m_soSavedOrder = GetSalesOrderLocalDetail();
                if (m_soSavedOrder != null)
                {
                    foreach (SalesOrderItem soItem in MainDefinitions.SalesOrderItemDB.GetItemsFromIdOfField("SalesOrderId", m_soSavedOrder.Id).Where(i => i.IsDeleted == 0))
                    {
                        OrderGuideItem item = m_lAllItems.FirstOrDefault(i => i.ProductId == soItem.ProductId)
                            ?? AddLine(new orderGuideItemsSelector { ProductId = soItem.ProductId, PackageId = soItem.PackageId, CustomerId = customer.CustomerId });
                        if (item == null)
                            continue;
                        item.UnsentSalesOrderItemLocalId = soItem.Id;
                        item.CaseQty = Math.Floor(soItem.Quantity);
                        item.UnitQty = Math.Round((soItem.Quantity - item.CaseQty) * Math.Max(item.UnitCount, 1), 2);
                        item.BackOrderQty = soItem.BackOrderQty;
                        item.BackQtyRespose = soItem.BackQtyResposeNote;
                        UpdateLineTotal(item);
                    }
                    SelectedDate = DateTime.TryParse(m_soSavedOrder.ShipDate, out DateTime dtShip) ? dtShip : SelectedDate;
                }
                foreach (OrderGuideItem item in m_lAllItems)
                    item.IsSave = false;
                FilterListItems();
                Calculations();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vNewOrderViewModel, ErrorViews.mLoadSalesCallsQueriedStopItems);
            }
        }

        /// <summary>
        /// Loads the lines again from the tables (a page that reappears after an update).
        /// </summary>
        public void UpdateMasterTable()
        {
            LoadSalesCallsQueriedStopItems();
            IsLoadedView = true;
        }

        /// <summary>
        /// The order is for another stop (the cart's customer): its customer's prices and lines.
        /// </summary>
        protected void SetStop(salesCallsQueriedStops stop)
        {
            SalesCallsQueriedStops = customer = stop;
            m_cuCustomer = MainDefinitions.CustomerDB.GetItem(customer.CustomerId) ?? new Customer();
            Title = m_cuCustomer.Name;
            LoadSalesCallsQueriedStopItems();
        }

        OrderGuideItem AddLine(orderGuideItemsSelector selector)
        {
            Product product = MainDefinitions.ProductDB.GetItem(selector.ProductId);
            if (product == null)
                return null;
            selector.Sku = product.Sku;
            selector.ProductName = product.Name;
            selector.Description = product.Description;
            selector.PrefVendorRefFullName = product.PrefVendorRefFullName;
            selector.InventoryPackageId = product.InventoryPackageId;
            selector.SalesTaxCodeRefFullName = product.SalesTaxCodeRefFullName;
            selector.SalesCallId = SalesCallsQueriedStops.SalesCallId;
            if (string.IsNullOrEmpty(selector.PackageId))
                selector.PackageId = product.InventoryPackageId;
            OrderGuideItem item = NewLine(selector);
            if (item != null)
                m_lAllItems.Add(item);
            return item;
        }

        /// <summary>
        /// A line of the order for a product: its prices (GetPriceList; the customer's own price
        /// first, else the price list of lowest precedence), the unit price a unit's share of the
        /// case price, the stock of the customer's warehouse (else the default one) and the
        /// product's discount. Null for a product without a price.
        /// </summary>
        OrderGuideItem NewLine(orderGuideItemsSelector selector)
        {
            List<PricePicker> prices = GetPriceList(selector.ProductId, selector.PackageId);
            PricePicker price = prices.FirstOrDefault();
            if (price == null)
                return null;
            selector.PriceListId = price.PriceListId;
            Packages package = MainDefinitions.PackagesDB.GetItem(selector.PackageId);
            int.TryParse(package?.UnitCount, out int nUnitCount);
            List<WarehouseMod> warehouses = Radius360XGlobal.GetInventoryWarehouses(selector.ProductId, "");
            WarehouseMod warehouse = warehouses.FirstOrDefault(w => w.AccountId == m_cuCustomer.InventorySiteId)
                ?? warehouses.FirstOrDefault(w => w.IsDefaultSite == 1) ?? warehouses.FirstOrDefault();
            OrderGuideItem item = new OrderGuideItem(null, selector.OriginalOrderGuideId, selector.Description, selector.Sku, selector.ProductId,
                package?.Name ?? "", price.dbPrice, 0, prices.Select(p => p.DisplayPriceText).ToList(), 0, 0, nUnitCount, 0, 0,
                nUnitCount > 0 ? Math.Round(price.dbPrice / nUnitCount, 2) : price.dbPrice, warehouse, "", prices, price,
                selector.PrefVendorRefFullName, selector, selector.SalesTaxCodeRefFullName);
            item.ProductName = selector.ProductName;
            item.PriceListItemId = price.PriceListItemId;
            GetDiscount(item);
            return item;
        }

        /// <summary>
        /// The prices of the product's package for the customer: the customer's own price, then
        /// the customer's price list and the default price lists, by precedence.
        /// </summary>
        List<PricePicker> GetPriceList(string sProductId, string sPackageId)
        {
            List<PricePicker> prices = MainDefinitions.CustomerPriceListDB.GetItemsFromIdOfTwoField("CustomerId", customer.CustomerId ?? "", "ProductId", sProductId)
                .Where(c => c.IsDeleted == 0 && c.PackageId == sPackageId)
                .Select(c => new PricePicker { sName = "Customer", dbPrice = c.Price, PriceListId = c.PriceListId, PriceListItemId = "", IsCustomerPrice = true })
                .ToList();
            var lists = (MainDefinitions.PriceListsDB.GetItems() ?? new List<PriceLists>())
                .Where(l => l.IsDeleted == 0 && (l.Id == m_cuCustomer.PriceListId || l.IsDefault)).OrderBy(l => l.Precedence);
            foreach (PriceLists list in lists)
            {
                PriceListItems listItem = MainDefinitions.PriceListItemsDB.GetItemsFromIdOfTwoField("PriceListId", list.Id, "ProductId", sProductId)
                    .FirstOrDefault(i => i.IsDeleted == 0 && i.PackageId == sPackageId);
                if (listItem != null)
                    prices.Add(new PricePicker { sName = list.PriceCode, dbPrice = listItem.Price, nPrecedence = list.Precedence, PriceListId = list.Id, PriceListItemId = listItem.Id, Split = list.Split });
            }
            foreach (PricePicker price in prices)
                price.DisplayPriceText = price.GetSelectedPriceFormatted();
            return prices;
        }

        /// <summary>
        /// The line's discount: the product's percentage of the price plus its amount off, and
        /// the rate after it, which the case total is taken at.
        /// </summary>
        public void GetDiscount(OrderGuideItem data)
        {
            Product product = MainDefinitions.ProductDB.GetItem(data.ProductId);
            data.Discount = product?.DiscountRatePercent ?? 0;
            data.DiscountAmount = Math.Round((product?.DiscountRate ?? 0) + data.Price * data.Discount / 100, 2);
            data.DiscountedRate = Math.Max(data.Price - data.DiscountAmount, 0);
        }

        protected void UpdateLineTotal(OrderGuideItem item)
        {
            item.Price = item.GetSplitPrice(item.CaseQty + item.UnitQty, item);
            GetDiscount(item);
            item.TotalPriceCase = Math.Round(item.CaseQty * item.DiscountedRate, 2);
            item.TotalPriceUnit = Math.Round(item.UnitQty * item.UnitPrice, 2);
            item.TotalPrice = item.TotalPriceUnit + item.TotalPriceCase;
        }

        /// <summary>
        /// The order's totals: the lines' totals, the tax of each taxed product (its TaxRate, in
        /// percent, of the line total) and the grand total; and the total row of the case and
        /// unit totals.
        /// </summary>
        public void Calculations()
        {
            try
            {
                SubTotal = Math.Round(m_lAllItems.Sum(i => i.TotalPrice), 2);
                var taxes = new ObservableCollection<SalesTax>();
                foreach (OrderGuideItem item in m_lAllItems.Where(i => i.TotalPrice > 0))
                {
                    Product product = MainDefinitions.ProductDB.GetItem(item.ProductId);
                    if (product == null || product.TaxRate <= 0)
                        continue;
                    double dbTax = Math.Round(item.TotalPrice * product.TaxRate / 100, 2);
                    taxes.Add(new SalesTax { ProductId = item.ProductId, PackageId = item.PackageId, PriceListId = item.PriceListId, SKU = item.Sku, Name = item.ProductName,
                        SubTotal = item.TotalPrice, TaxRate = product.TaxRate, Total = dbTax,
                        SalesTaxDisplay = item.Sku + ": " + product.TaxRate.ToString("0.##") + "% of " + item.TotalPrice.ToString("C2") + " = " + dbTax.ToString("C2") });
                }
                SalesTaxList = taxes;
                TaxTotal = Math.Round(taxes.Sum(t => t.Total), 2);
                GrandTotal = Math.Round(SubTotal + TaxTotal, 2);
                var total = new OrderGuideItem();
                total.TotalPriceCase = m_lAllItems.Sum(i => i.TotalPriceCase);
                total.TotalPriceUnit = m_lAllItems.Sum(i => i.TotalPriceUnit);
                SourceTotalQTYOrder = new ObservableCollection<OrderGuideItem> { total };
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vNewOrderViewModel, ErrorViews.mUpdateTotalInView);
            }
        }

        /// <summary>
        /// The lines whose chosen column holds the search text, of the chosen product type.
        /// </summary>
        void FilterListItems()
        {
            string sText = ProductSearchBarText ?? "";
            var property = typeof(OrderGuideItem).GetProperty(GridFilterModel?.FilterColumnId ?? "Sku");
            SalesCallsQueriedStopItems = new ObservableCollection<OrderGuideItem>(m_lAllItems.Where(i =>
                ((property.GetValue(i) as string) ?? "").IndexOf(sText, StringComparison.OrdinalIgnoreCase) >= 0
                && (SelectedProductType == null || MainDefinitions.ProductDB.GetItem(i.ProductId)?.ProductTypeId == SelectedProductType.Id)));
        }

        void ProductInfoExecute(View view)
        {
            string sProductId = (view?.BindingContext as OrderGuideItem)?.ProductId ?? (view?.BindingContext as ProductMod)?.Id;
            ProductInfo = sProductId == null ? null : MainDefinitions.ProductDB.GetItem(sProductId);
            IsOpenProductInfo = ProductInfo != null;
        }

        /// <summary>
        /// The warehouse a line is sold from, chosen from those that stock the product.
        /// </summary>
        async Task SelectWarehouseExecute(OrderGuideItem item)
        {
            if (item == null)
                return;
            List<WarehouseMod> stock = Radius360XGlobal.GetInventoryWarehouses(item.ProductId, "");
            string sChoice = await Application.Current.MainPage.DisplayActionSheet("Warehouse", "Cancel", null, stock.Select(w => w.WareHouseName).ToArray());
            WarehouseMod chosen = stock.FirstOrDefault(w => w.WareHouseName == sChoice);
            if (chosen != null)
                item.SelectedWarehouse = chosen;
        }

        #endregion

        #region Quantities and prices

        /// <summary>
        /// The quantity of the line as the stepper shows it after the stock check: where the
        /// client option INVENTORYQTYATERT is on and the line's cases and units exceed what its
        /// warehouse has for the customer, its message is shown (or the warehouses that have
        /// enough), and with the option's AdditionalStatus the cases are cut to what there is.
        /// </summary>
        public string CheckCaseandUnitQtyInventory(string dText, OrderGuideItem item)
        {
            try
            {
                clientOption = MainDefinitions.ClientOptionDB.GetItems().FirstOrDefault(x => x.OptionEnum == Radius360XGlobal.ClientOptionEnum.INVENTORYQTYATERT.ToString() && x.Status == 1);
                if (clientOption != null && item.CaseQty + item.UnitQty > item.AvailableQty)
                {
                    model = item;
                    UnitQtyChanged();
                    if (clientOption.AdditionalStatus == 1)
                    {
                        item.CaseQty = Math.Max(Math.Floor(item.AvailableQty - item.UnitQty), 0);
                        dText = string.Format("{0:0.00}", item.CaseQty);
                    }
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vNewOrderViewModel, ErrorViews.mNCGetSplitPrice);
            }
            return dText;
        }

        /// <summary>
        /// The quantity after the allocation check: where an allocation of the product is in
        /// force and what is left of it is less than the line's cases and units, the line is
        /// emptied and the rep is told.
        /// </summary>
        public string CheckAllocationQty(string dText, OrderGuideItem item)
        {
            Allocation allocation = Radius360XGlobal.GetAllocation(item.ProductId, customer.CustomerId);
            if (allocation != null && allocation.AllocatedQty - allocation.SoldQty < item.CaseQty + item.UnitQty)
            {
                item.UnitQty = 0;
                item.CaseQty = 0;
                item.TotalPriceUnit = 0;
                dText = string.Format("{0:0.00}", 0);
                Device.BeginInvokeOnMainThread(async () => await Application.Current.MainPage.DisplayAlert("Alert", "You have used all allocated Qty for " + item.Sku, "Ok"));
            }
            return dText;
        }

        /// <summary>
        /// The price chosen from the line's price list: the line is priced and totalled again.
        /// </summary>
        public void SetSelectedPrice(PricePicker price, OrderGuideItem item)
        {
            try
            {
                if (price != null)
                {
                    item.SelectedPrice = price;
                    item.PriceListId = price.PriceListId;
                    item.PriceListItemId = price.PriceListItemId;
                    item.ChangedPrice = price.dbPrice;
                    item.UnitPrice = item.UnitCount > 0 ? Math.Round(price.dbPrice / item.UnitCount, 2) : price.dbPrice;
                    UpdateLineTotal(item);
                    item.IsSave = true;
                    Calculations();
                }
                PricePopupIsOpen = false;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vNewOrderViewModel, ErrorViews.mGetPriceList);
            }
        }

        void OpenPricePopup(OrderGuideItem item)
        {
            if (item == null)
                return;
            SelectedProductId = item.ProductId;
            PricePopupItems = item.PriceList;
            PricePopupIsOpen = true;
        }

        /// <summary>
        /// The save mark of a line: the line's totals are taken again.
        /// </summary>
        void SaveExecute(View view)
        {
            if (view?.BindingContext is OrderGuideItem item)
            {
                UpdateLineTotal(item);
                item.IsSave = false;
                Calculations();
            }
        }

        void ClearExecute()
        {
            foreach (OrderGuideItem item in m_lAllItems)
            {
                item.CaseQty = 0;
                item.UnitQty = 0;
                item.BackOrderQty = 0;
                UpdateLineTotal(item);
                item.IsSave = false;
            }
            Calculations();
        }

        #endregion

        #region Adding products

        void OpenAddProduct(bool bFromPriceList)
        {
            var products = new ObservableCollection<ProductMod>();
            foreach (orderGuideItemsSelector selector in objRadius360XQuery.GetOrderProducts(SalesCallsQueriedStops, m_cuCustomer.PriceListId, false))
            {
                if (m_lAllItems.Any(i => i.ProductId == selector.ProductId))
                    continue;
                PricePicker price = GetPriceList(selector.ProductId, selector.PackageId).FirstOrDefault();
                WarehouseMod warehouse = Radius360XGlobal.GetInventoryWarehouses(selector.ProductId, m_cuCustomer.InventorySiteId).FirstOrDefault();
                products.Add(new ProductMod { Id = selector.ProductId, Sku = selector.Sku, Name = selector.ProductName, Description = selector.Description,
                    InventoryPackageId = selector.PackageId, PrefVendorRefFullName = selector.PrefVendorRefFullName, CustomerId = customer.CustomerId,
                    Price = price?.dbPrice ?? 0, PriceListId = price?.PriceListId, PriceListItemsId = price?.PriceListItemId, SelectedWarehouse = warehouse,
                    AvailableQty = warehouse == null ? 0 : Radius360XGlobal.GetAllocatedQty(selector.ProductId, customer.CustomerId, warehouse.QtyOnHand, warehouse.QtyOnSalesOrder, warehouse.ReserveQty) });
            }
            if (bFromPriceList)
                PProductListSearch = products;
            else
                ProductListSearch = products;
            AddProductListItemIsOpen = true;
        }

        /// <summary>
        /// The checked products, or those given a quantity, become lines of the order.
        /// </summary>
        void NewItemAddCloseExecute()
        {
            foreach (ProductMod product in ProductListSearch.Concat(PProductListSearch).Where(p => p.IsChecked || p.Quantity > 0))
            {
                if (m_lAllItems.Any(i => i.ProductId == product.Id))
                    continue;
                OrderGuideItem item = AddLine(new orderGuideItemsSelector { ProductId = product.Id, PackageId = product.InventoryPackageId, CustomerId = customer.CustomerId });
                if (item != null)
                {
                    item.CaseQty = product.Quantity;
                    UpdateLineTotal(item);
                }
            }
            ProductListSearch = new ObservableCollection<ProductMod>();
            PProductListSearch = new ObservableCollection<ProductMod>();
            AddProductListItemIsOpen = false;
            IsEnabled = true;
            FilterListItems();
            Calculations();
        }

        /// <summary>
        /// Opens the scanner for the order: each barcode (a product's SKU) adds the increment to
        /// its line's cases; the scanner's closing message ends the scanning.
        /// </summary>
        void ScanItemsExecute()
        {
            try
            {
                BarcodeScanView.mg_btInventoryTypeScan = BarcodeScanView.BarcodeScanType.BARCODE_SCAN_TYPE_SALES_ORDER;
                MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.OrderGuideScannerDataAvailable.ToString());
                MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.OrderGuideScannerDataAvailable.ToString(), CallBackBarCodeScannerResult);
                // The scanner's closing puts App.StaticMainPage back: the main page holding this order.
                App.StaticMainPage = Application.Current.MainPage;
                Application.Current.MainPage = new BarcodeScanView(App.mg_nPlatformAssigned);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vNewOrderViewModel, ErrorViews.mScanItemsExecute);
            }
        }

        void CallBackBarCodeScannerResult(NavigationMessage message)
        {
            try
            {
                if ((int)message.Parameter == 2)
                {
                    MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.OrderGuideScannerDataAvailable.ToString());
                    return;
                }
                string sBarcode = (message.ParameterMessage as BarcodeZXingResult)?.BarcodeResultText;
                OrderGuideItem item = m_lAllItems.FirstOrDefault(i => string.Equals(i.Sku, sBarcode, StringComparison.OrdinalIgnoreCase));
                if (item == null)
                {
                    Product product = MainDefinitions.ProductDB.GetItemsFromIdOfField("Sku", sBarcode ?? "").FirstOrDefault(p => p.IsDeleted == 0);
                    item = product == null ? null : AddLine(new orderGuideItemsSelector { ProductId = product.Id, CustomerId = customer.CustomerId });
                }
                if (item == null)
                    return;
                item.CaseQty += Radius360XGlobal.QtyIncrement;
                UpdateLineTotal(item);
                item.IsSave = true;
                FilterListItems();
                Calculations();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vNewOrderViewModel, ErrorViews.mNCallBackBarCodeScannerResult);
            }
        }

        #endregion

        #region The order

        /// <summary>
        /// The stop's working order: saved, not yet submitted.
        /// </summary>
        protected virtual SalesOrder GetSalesOrderLocalDetail()
        {
            return MainDefinitions.SalesOrderDB.GetItemsFromIdOfField("CustomerId", customer.CustomerId ?? "")
                .FirstOrDefault(o => o.IsDeleted == 0 && o.Status == OrderStatus.Working);
        }

        async Task SaveAllExecute()
        {
            try
            {
                if (await InsertSalesOrderAndItem(OrderStatus.Working))
                    await Application.Current.MainPage.DisplayAlert("Order", "The order is saved; the next update sends it.", "Ok");
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vNewOrderViewModel, ErrorViews.mSaveAllExecute);
            }
        }

        async Task SaveOrderExecute()
        {
            try
            {
                if (!await Application.Current.MainPage.DisplayAlert("Submit Order", "Submit the order of " + GrandTotal.ToString("C2") + "?", "Yes", "No"))
                    return;
                if (await InsertSalesOrderAndItem(OrderStatus.Submitted))
                {
                    // The after-submit page, with the order's lines, takes the order page's place.
                    INavigation navigation = Application.Current.MainPage.Navigation;
                    Page orderPage = navigation.NavigationStack.Last();
                    await navigation.PushAsync(new AfterSubmitView4(new ObservableCollection<OrderGuideItem>(m_lAllItems.Where(i => i.CaseQty + i.UnitQty > 0)),
                        SalesCallsQueriedStops, m_eTemplate, SelectedRep));
                    navigation.RemovePage(orderPage);
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vNewOrderViewModel, ErrorViews.mSaveOrderExecute);
            }
        }

        /// <summary>
        /// Stores the order with the lines that have a quantity: the SalesOrder (the stop's
        /// working order when there is one) and a SalesOrderItem a line, its quantity the cases
        /// and the units' share of a case; lines taken off the order are marked deleted. Every
        /// row stored is Editted, so the next update sends it. False, with the reason shown, when
        /// no line has a quantity or a line has no price.
        /// fillOrder sets the order's own fields (a cart's PO number, notes and ship method).
        /// </summary>
        public async Task<bool> InsertSalesOrderAndItem(OrderStatus eStatus, Action<SalesOrder> fillOrder = null)
        {
            List<OrderGuideItem> lines = m_lAllItems.Where(i => i.CaseQty + i.UnitQty > 0).ToList();
            if (lines.Count == 0)
            {
                await Application.Current.MainPage.DisplayAlert("Order", "Enter a quantity for at least one item.", "Ok");
                return false;
            }
            OrderGuideItem unpriced = lines.FirstOrDefault(IsPriceZero);
            if (unpriced != null)
            {
                await Application.Current.MainPage.DisplayAlert("Order", "The price of " + unpriced.Sku + " is zero.", "Ok");
                return false;
            }

            string sNow = Radius360XGlobal.FormulateDate();
            SalesOrder order = m_soSavedOrder ?? new SalesOrder { CustomerId = customer.CustomerId, ShipMethodId = "", Identifier = "" };
            order.TerritoryId = SelectedRep?.Id ?? Radius360XGlobal.GetTerryToryId();
            order.Status = eStatus;
            order.TxnDate = sNow;
            order.ShipDate = Radius360XGlobal.FormulateDateGivenDate(SelectedDate);
            order.Editted = 1;
            order.Updated = sNow;
            fillOrder?.Invoke(order);
            order.ConvertDates();
            MainDefinitions.SalesOrderDB.SaveItem(order);

            List<SalesOrderItem> oldItems = MainDefinitions.SalesOrderItemDB.GetItemsFromIdOfField("SalesOrderId", order.Id).Where(i => i.IsDeleted == 0).ToList();
            foreach (SalesOrderItem old in oldItems.Where(o => !lines.Any(l => l.ProductId == o.ProductId)))
                UpdateSalesOrderItem(old, o => o.IsDeleted = 1);
            int nLine = 0;
            foreach (OrderGuideItem line in lines)
            {
                nLine++;
                SalesOrderItem soItem = oldItems.FirstOrDefault(o => o.ProductId == line.ProductId) ?? new SalesOrderItem { SalesOrderId = order.Id };
                UpdateSalesOrderItem(soItem, o =>
                {
                    o.RadiusLineNumber = o.ClientLineNumber = nLine;
                    o.ProductId = line.ProductId;
                    o.PackageId = line.PackageId;
                    o.PriceListId = line.PriceListId;
                    o.Price = line.Price;
                    o.Quantity = line.CaseQty + (line.UnitCount > 0 ? line.UnitQty / line.UnitCount : line.UnitQty);
                    o.SubmittedQuantity = o.Quantity;
                    o.SubmittedPrice = line.Price;
                    o.Total = line.TotalPrice;
                    o.TxnDate = sNow;
                    o.InventorySiteId = line.SelectedWarehouse?.AccountId ?? m_cuCustomer.InventorySiteId;
                    o.InventorySiteIdentifier = line.SelectedWarehouse?.InventorySiteIdentifier;
                    o.BackOrderQty = line.BackOrderQty;
                    o.BackQtyResposeNote = line.BackQtyRespose;
                });
                line.UnsentSalesOrderItemLocalId = soItem.Id;
                line.IsSave = false;
            }
            m_soSavedOrder = eStatus == OrderStatus.Working ? order : null;
            if (eStatus == OrderStatus.Submitted)
                new RouteModel().m_sMDCalcOrderGUID = order.Id;
            Logger.LogInfo(TAG, "Order {0} of {1} stored with {2} lines, {3}", order.Id, m_cuCustomer.Name, lines.Count, eStatus);
            return true;
        }

        static void UpdateSalesOrderItem(SalesOrderItem soItem, Action<SalesOrderItem> change)
        {
            change(soItem);
            soItem.Editted = 1;
            soItem.Updated = Radius360XGlobal.FormulateDate();
            soItem.ConvertDates();
            MainDefinitions.SalesOrderItemDB.SaveItem(soItem);
        }

        static bool IsPriceZero(OrderGuideItem item)
        {
            return item.Price <= 0;
        }

        /// <summary>
        /// Removes the stop's saved order (marked deleted, so the update tells the server) and
        /// empties the lines.
        /// </summary>
        async Task DeleteExecute()
        {
            try
            {
                if (m_soSavedOrder == null)
                {
                    ClearExecute();
                    return;
                }
                if (!await Application.Current.MainPage.DisplayAlert("Delete Order", "Delete the saved order?", "Yes", "No"))
                    return;
                foreach (SalesOrderItem soItem in MainDefinitions.SalesOrderItemDB.GetItemsFromIdOfField("SalesOrderId", m_soSavedOrder.Id))
                    UpdateSalesOrderItem(soItem, o => o.IsDeleted = 1);
                m_soSavedOrder.IsDeleted = 1;
                m_soSavedOrder.Editted = 1;
                m_soSavedOrder.Updated = Radius360XGlobal.FormulateDate();
                m_soSavedOrder.ConvertDates();
                MainDefinitions.SalesOrderDB.SaveItem(m_soSavedOrder);
                m_soSavedOrder = null;
                ClearExecute();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vNewOrderViewModel, ErrorViews.mDeleteOrderFromLocal);
            }
        }

        async Task BackNavigationExecute()
        {
            try
            {
                await Application.Current.MainPage.Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vNewOrderViewModel, ErrorViews.mBackNavigationExecute);
            }
        }

        #endregion

        /// <summary>
        /// With multi-warehouse enabled, any other warehouse whose allocated quantity exceeds cases
        /// plus units triggers the switch-warehouse alert, and the method returns early. Otherwise
        /// the general client-option message is shown.
        /// </summary>
        async void UnitQtyChanged()
		{
			string needs_alert = "";
			if (Radius360XGlobal.IsAllow(Radius360XGlobal.ClientOptionEnum.ALLOW_IS_MULTI_WARE_HOUSE))
			{
				List<WarehouseMod> allList = Radius360XGlobal.GetInventoryWarehouses(model.ProductId, "");
				var theWarehouses = allList.Where(x => x.AccountId != model.SelectedWarehouse.AccountId).ToList();
				if (theWarehouses != null && theWarehouses.Count > 0)
				{
					foreach (WarehouseMod warehouse in theWarehouses)
					{
						var allocated = Radius360XGlobal.GetAllocatedQty(model.ProductId, customer.CustomerId, warehouse.QtyOnHand, warehouse.QtyOnSalesOrder, warehouse.ReserveQty);
						// CaseQty and UnitQty are added directly, so a case counts the same as a
						// unit here.
						if (allocated > model.CaseQty + model.UnitQty)
						{
							needs_alert += ($"{warehouse.WareHouseName}-{allocated}. \n");
						}
					}

					if (!string.IsNullOrEmpty(needs_alert))
					{
					  await Application.Current.MainPage.DisplayAlert("Alert", $"Insufficient Quantity {model.SelectedWarehouse.WareHouseName}! Please switch the warehouse and select one of following-\n" + needs_alert, "Ok");
						return;
					}
				}
			}

			await Application.Current.MainPage.DisplayAlert("Alert", clientOption.Message + " - " + model.Sku + ".", "Ok");
		}
	}
}
