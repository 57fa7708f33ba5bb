/*
 * Lists products with their price and stock for the All Products screen. Nothing loads until
 * IsLaodView turns true. LoadOrderGuidList then rebuilds the full list, m_lAllProducts, from the
 * local tables. LoadSearchedOrderGuidList narrows that list into ProductList whenever the search
 * text, search column or custom-info filter changes. A new warehouse or a finished sync rebuilds
 * the full list. Selecting a row fills the price popup and sets the product that the update page
 * opens.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// All Products: every product with its package, its price (the price list of lowest
    /// precedence) and the stock of the chosen warehouse (all warehouses while none is chosen),
    /// searched in a column or by custom field; a product's prices, and the page that adds a
    /// product or updates the chosen one. The sync buttons send the products (or prices) changed
    /// here and fetch the server's.
    /// </summary>
    public class AllProductViewModel : BaseViewModel
    {
        /// <summary>
        /// These are the tables each sync button walks, in this order; each table's API and table
        /// names drive the requests.
        /// </summary>
        readonly GenericItem[] productTables = { new Warehouse(), new Product(), new ProductImages(), new Packages(), new ProductTypes(), new AccountInventory() };
        readonly GenericItem[] priceTables = { new PriceLists(), new PriceListItems(), new CustomerPriceList() };
        /// <summary>
        /// This is the full list from the last load. Searching and filtering only narrow it into
        /// ProductList and never re-read the product tables.
        /// </summary>
        List<OrderGuide> m_lAllProducts = new List<OrderGuide>();
        ObservableCollection<OrderGuide> productList = new ObservableCollection<OrderGuide>();
        GridFilter gridFilterModel;
        string productSearchBarText = "";
        ObservableCollection<WarehouseMod> warehouseList = new ObservableCollection<WarehouseMod>();
        WarehouseMod selectedWarehouse;
        OrderGuide selectedProduct;
        ObservableCollection<ProductMod> itemPriceList = new ObservableCollection<ProductMod>();
        bool isOpenItemPrice;
        bool isLaodView;
        bool isAdvanceFilterOpen;
        ObservableCollection<ProductCustomInfoModel> advanceFilterList = new ObservableCollection<ProductCustomInfoModel>();
        /// <summary>
        /// Holds the custom-info test the advanced filter set; null means no such filter applies.
        /// </summary>
        Func<ProductCustomInfoModel, bool> m_fnCustomInfoFilter;

        public AllProductViewModel()
        {
            try
            {
                SetDynamicProperty(EnumMenu.AllProduct.ToString(), EnumGridName.AllProductViewGrid.ToString(), EnumGridName.AllProductViewPriceGrid.ToString());
                // These are the search column choices, each naming the OrderGuide property it
                // searches. The whole list goes to GridFilter.Matches along with the current
                // choice.
                GridFilterList = new List<GridFilter> {
                    new GridFilter { FilterColumnName = "SKU", FilterColumnId = nameof(OrderGuide.Sku_Product) },
                    new GridFilter { FilterColumnName = "Product", FilterColumnId = nameof(OrderGuide.Product_Name) },
                    new GridFilter { FilterColumnName = "Description", FilterColumnId = nameof(OrderGuide.Product_Discription) } };
                ProductSyncCommand = new Command(async () => await SyncExecute(productTables, "Product Sync Count: "));
                PriceSyncCommand = new Command(async () => await SyncExecute(priceTables, "Price Sync Count: "));
                // The search text's setter refilters only when the text changes, so the explicit
                // call makes sure the list refilters even when the text was already empty.
                ClearFilterCommand = new Command(() => { m_fnCustomInfoFilter = null; ProductSearchBarText = ""; LoadSearchedOrderGuidList(); });
                // Clearing the column refilters on its own when it changes, and the clear command
                // then filters again.
                ClearAllFilterCommand = new Command(() => { GridFilterModel = null; ClearFilterCommand.Execute(null); });
                AdvanceFilterCommand = new Command(() => IsAdvanceFilterOpen = !IsAdvanceFilterOpen);
                // The tapped label's text is matched against the field name here and against the
                // value in the next command. A null label matches only rows whose name is null.
                ProductCustomFieldListItemTapCommand = new Command<Label>(label => FilterByCustomInfo(row => row.ProductCustomFieldName == label?.Text));
                ProductCustomInfoListItemTapCommand = new Command<Label>(label => FilterByCustomInfo(row => row.ProductCustomInfoName == label?.Text));
                SelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>(SelectionChangedExecute);
                SortingChangedCommand = new Command<NotifyCollectionChangedEventArgs>(OnSortingChanged);
                CloseItemPriceCommand = new Command(() => IsOpenItemPrice = false);
                AddProductCommand = new Command(async () => await Application.Current.MainPage.Navigation.PushAsync(new AddProductView()));
                UpdateProductCommand = new Command(async () => await UpdateProductExecute());
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vAllProductViewModel, ErrorViews.mAllProductViewModel);
            }
        }

        #region Properties

        /// <summary>
        /// Set by the screen once it is shown: the products are listed.
        /// </summary>
        public bool IsLaodView
        {
            get => isLaodView;
            set
            {
                // Loads only on a change to true, so setting true again, or setting false, does
                // nothing.
                if (SetProperty(ref isLaodView, value) && value)
                    LoadOrderGuidList();
            }
        }

        public ObservableCollection<OrderGuide> ProductList { get => productList; set => SetProperty(ref productList, value); }
        public List<GridFilter> GridFilterList { get; }
        /// <summary>
        /// Changing the column or the text refilters the full list at once; setting an unchanged
        /// value does not.
        /// </summary>
        public GridFilter GridFilterModel { get => gridFilterModel; set { if (SetProperty(ref gridFilterModel, value)) LoadSearchedOrderGuidList(); } }
        public string ProductSearchBarText { get => productSearchBarText; set { if (SetProperty(ref productSearchBarText, value)) LoadSearchedOrderGuidList(); } }
        public ObservableCollection<WarehouseMod> WarehouseList { get => warehouseList; set => SetProperty(ref warehouseList, value); }
        /// <summary>
        /// A new warehouse rebuilds the whole list, because stock is summed for the chosen
        /// warehouse only.
        /// </summary>
        public WarehouseMod SelectedWarehouse { get => selectedWarehouse; set { if (SetProperty(ref selectedWarehouse, value)) LoadOrderGuidList(); } }

        /// <summary>
        /// The product chosen, and its prices in every price list.
        /// </summary>
        public OrderGuide SelectedProduct { get => selectedProduct; set => SetProperty(ref selectedProduct, value); }
        /// <summary>
        /// IsNoPrice is computed from this list, so bindings to it refresh only because it is
        /// raised here.
        /// </summary>
        public ObservableCollection<ProductMod> ItemPriceList { get => itemPriceList; set { SetProperty(ref itemPriceList, value); OnPropertyChanged(nameof(IsNoPrice)); } }
        /// <summary>
        /// Only replacing the list raises IsNoPrice; items added to the same collection would not.
        /// </summary>
        public bool IsNoPrice => ItemPriceList.Count == 0;
        public bool IsOpenItemPrice { get => isOpenItemPrice; set => SetProperty(ref isOpenItemPrice, value); }

        public bool IsAdvanceFilterOpen { get => isAdvanceFilterOpen; set => SetProperty(ref isAdvanceFilterOpen, value); }
        public ObservableCollection<ProductCustomInfoModel> AdvanceFilterList { get => advanceFilterList; set => SetProperty(ref advanceFilterList, value); }

        public Command ProductSyncCommand { get; }
        public Command PriceSyncCommand { get; }
        public Command ClearFilterCommand { get; }
        public Command ClearAllFilterCommand { get; }
        public Command AdvanceFilterCommand { get; }
        public Command ProductCustomFieldListItemTapCommand { get; }
        public Command ProductCustomInfoListItemTapCommand { get; }
        public Command SelectionChangedCommand { get; }
        public Command SortingChangedCommand { get; }
        public Command CloseItemPriceCommand { get; }
        public Command AddProductCommand { get; }
        public Command UpdateProductCommand { get; }

        #endregion

        #region The products

        /// <summary>
        /// The products that are not deleted, by SKU, each in its inventory package at the price
        /// list of lowest precedence, with what the warehouse has of it for sale.
        /// </summary>
        void LoadOrderGuidList()
        {
            try
            {
                // Warehouses are read on the first load only, so later loads keep the list and the
                // selection in it.
                if (WarehouseList.Count == 0)
                    WarehouseList = new ObservableCollection<WarehouseMod>(MainDefinitions.WarehouseDB.GetItems().Where(w => w.IsDeleted == 0).OrderBy(w => w.Name)
                        .Select(w => new WarehouseMod { WareHouseId = w.Id, WareHouseName = w.Name, IsDefaultSite = w.IsDefaultSite }));
                // Price lists are ordered by Precedence, so the first list that has a price for a
                // product wins.
                List<PriceLists> priceLists = MainDefinitions.PriceListsDB.GetItems().Where(l => l.IsDeleted == 0).OrderBy(l => l.Precedence).ToList();
                List<AccountInventory> stock = MainDefinitions.AccountInventoryDB.GetItems()
                    .Where(s => s.IsDeleted == 0 && (SelectedWarehouse == null || s.AccountId == SelectedWarehouse.WareHouseId)).ToList();
                m_lAllProducts = MainDefinitions.ProductDB.GetItems().Where(p => p.IsDeleted == 0).OrderBy(p => p.Sku).Select(p => new OrderGuide
                {
                    Product_ID = p.Id,
                    Sku_Product = p.Sku,
                    Product_Name = p.Name,
                    Product_Discription = p.Description,
                    PackageId = p.InventoryPackageId,
                    Package = MainDefinitions.PackagesDB.GetItem(p.InventoryPackageId ?? "")?.Name,
                    ProductImageId = p.ProductImageId,
                    PrefVendorRefFullName = p.PrefVendorRefFullName,
                    Price = priceLists.Select(l => MainDefinitions.PriceListItemsDB.GetItemsFromIdOfTwoField("PriceListId", l.Id, "ProductId", p.Id)
                        .FirstOrDefault(i => i.IsDeleted == 0 && i.PackageId == p.InventoryPackageId)).FirstOrDefault(i => i != null)?.Price ?? 0,
                    AvailableQty = stock.Where(s => s.ProductId == p.Id).Sum(s => s.QtyOnHand - s.QtyOnSalesOrder - s.ReserveQty)
                }).ToList();
                // Builds one entry for each distinct field and value pair, keyed by both joined
                // with "/", across every listed product's custom info. The first row of each pair
                // stands for it.
                AdvanceFilterList = new ObservableCollection<ProductCustomInfoModel>(m_lAllProducts.SelectMany(p => objRadius360XQuery.GetProductCustomInfo(p.Product_ID))
                    .GroupBy(r => r.ProductCustomFieldName + "/" + r.ProductCustomInfoName).Select(g => g.First()));
                // Reapplies the current search and filters to the new list, so they survive a
                // reload.
                LoadSearchedOrderGuidList();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vAllProductViewModel, ErrorViews.mAPLoadOrderGuidList);
            }
        }

        /// <summary>
        /// The products whose chosen column (any column while none is chosen) holds the search
        /// text, and that have the custom field or value the advanced filter was given.
        /// </summary>
        void LoadSearchedOrderGuidList()
        {
            try
            {
                // A product must pass both the column search and, when it is set, the custom-info
                // test. Custom info is read again for every product on each filter, rather than
                // kept from the load.
                ProductList = new ObservableCollection<OrderGuide>(m_lAllProducts.Where(p => GridFilter.Matches(p, GridFilterModel, GridFilterList, ProductSearchBarText)
                    && (m_fnCustomInfoFilter == null || objRadius360XQuery.GetProductCustomInfo(p.Product_ID).Any(m_fnCustomInfoFilter))));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vAllProductViewModel, ErrorViews.mAPLoadSearchedOrderGuidList);
            }
        }

        void FilterByCustomInfo(Func<ProductCustomInfoModel, bool> match)
        {
            m_fnCustomInfoFilter = match;
            IsAdvanceFilterOpen = false;
            LoadSearchedOrderGuidList();
        }

        void OnSortingChanged(NotifyCollectionChangedEventArgs e)
        {
            try
            {
                // When Sort returns null, the list is refiltered from the full list, which is in
                // SKU order; otherwise the sorted rows replace it.
                var sorted = DataGridSortBehaviors.Sort(ProductList, e);
                if (sorted == null)
                    LoadSearchedOrderGuidList();
                else
                    ProductList = new ObservableCollection<OrderGuide>(sorted);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vAllProductViewModel, ErrorViews.mOnSortingChanged);
            }
        }

        /// <summary>
        /// The chosen product's prices: a row a price list and package.
        /// </summary>
        void SelectionChangedExecute(DataGridSelectionChangedEventArgs args)
        {
            try
            {
                // Only added rows count, so a deselection with no OrderGuide added leaves the
                // product and popup as they were.
                OrderGuide product = args?.AddedItems?.OfType<OrderGuide>().FirstOrDefault();
                if (product == null)
                    return;
                SelectedProduct = product;
                // Lists every live price item of the product, in any price list and package,
                // sorted by price code and then by package. A price list or package that is not
                // found leaves its name null.
                ItemPriceList = new ObservableCollection<ProductMod>(MainDefinitions.PriceListItemsDB.GetItemsFromIdOfField("ProductId", product.Product_ID)
                    .Where(i => i.IsDeleted == 0).Select(i => new ProductMod
                    {
                        Id = product.Product_ID,
                        PriceListId = i.PriceListId,
                        PriceListItemsId = i.Id,
                        PriceCode = MainDefinitions.PriceListsDB.GetItem(i.PriceListId ?? "")?.PriceCode,
                        Package = MainDefinitions.PackagesDB.GetItem(i.PackageId ?? "")?.Name,
                        Price = i.Price
                    }).OrderBy(p => p.PriceCode).ThenBy(p => p.Package));
                // The popup opens even with no prices, in which case IsNoPrice is true.
                IsOpenItemPrice = true;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vAllProductViewModel, ErrorViews.mSelectionChangedExecute);
            }
        }

        async Task UpdateProductExecute()
        {
            // The popup closes first. With no product chosen, or one no longer stored, no page
            // opens.
            IsOpenItemPrice = false;
            Product product = SelectedProduct == null ? null : MainDefinitions.ProductDB.GetItem(SelectedProduct.Product_ID);
            if (product != null)
                await Application.Current.MainPage.Navigation.PushAsync(new AddProductView(product));
        }

        /// <summary>
        /// Sends the tables' rows changed on the device and stores the server's, then lists the
        /// products again.
        /// </summary>
        async Task SyncExecute(GenericItem[] tables, string sCountText)
        {
            // With no connection nothing is sent, and the list stays as it is.
            if (!Radius360XGlobal.IsConnection())
                return;
            IsLoadingMoreItems = true;
            App.ResetTimer();
            foreach (GenericItem table in tables)
            {
                // Tables go one at a time in array order. A table's server rows are fetched only
                // when its bulk send returns "done", and an empty response skips
                // ModifiedDate_Reset.
                if (await HttpClientController.FormulateBulk(table.m_sAPITableName) == "done")
                {
                    string result = await HttpClientController.GetSResponseString(table.m_sAPITableName);
                    if (!string.IsNullOrEmpty(result))
                        HttpClientController.ModifiedDate_Reset(table.m_sTableName, result, sCountText);
                }
            }
            IsLoadingMoreItems = false;
            App.ResetTimer();
            // Rebuilds the list from the local tables so that the synced rows show.
            LoadOrderGuidList();
        }

        #endregion
    }
}
