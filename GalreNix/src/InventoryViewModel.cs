/*
 * Builds the Inventory screen's rows by joining the non-deleted products with the synced
 * AccountInventory rows and summing each product's quantities. The warehouse choice, the column
 * filter and the search text each rebuild the list through LoadSearchedProductInventory, which
 * calls LoadproductInventory and then filters the result. The sort commands only reorder the rows
 * already shown, so any later rebuild returns them to SKU order. Syncing pulls the Warehouse and
 * then the AccountInventory tables from the server. It then reruns LoadWarehouses, which resets
 * the choice to the default site.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The Inventory screen (Views/InventoryView): each product's stock on hand and available
    /// (on hand less what is on sales orders and reserved), from the synced AccountInventory rows
    /// of the warehouse chosen, or of every warehouse while none is. Clients with
    /// ALLOW_IS_MULTI_WARE_HOUSE choose the warehouse; the others see their default site. The
    /// sync button fetches the server's warehouses and stock.
    /// </summary>
    public class InventoryViewModel : BaseViewModel
    {
        /// <summary>
        /// The tables the sync button fetches, one after another in this order, so the warehouses
        /// arrive before the stock that refers to them.
        /// </summary>
        readonly GenericItem[] inventoryTables = { new Warehouse(), new AccountInventory() };
        ObservableCollection<ProductInventory> productInventoryList = new ObservableCollection<ProductInventory>();
        ObservableCollection<GridFilter> gridFilterList;
        GridFilter gridFilterModel;
        string productSearchBarText = string.Empty;
        ObservableCollection<WarehouseMod> warehouseList = new ObservableCollection<WarehouseMod>();
        WarehouseMod selectedWarehouse;
        bool isVisibleWareHouse;

        /// <summary>
        /// Every step runs inside one try, so an exception leaves the later commands unset and the
        /// list empty.
        /// </summary>
        public InventoryViewModel()
        {
            try
            {
                SetDynamicProperty(EnumMenu.Inventory.ToString(), EnumGridName.InventoryGrid.ToString());
                GridFilterList = new ObservableCollection<GridFilter>
                {
                    new GridFilter { FilterColumnName = "SKU", FilterColumnId = nameof(ProductInventory.SkuProduct) },
                    new GridFilter { FilterColumnName = "Product", FilterColumnId = nameof(ProductInventory.ProductName) },
                    new GridFilter { FilterColumnName = "Description", FilterColumnId = nameof(ProductInventory.ProductDescription) },
                    new GridFilter { FilterColumnName = "Type", FilterColumnId = nameof(ProductInventory.ProductTypes) },
                    new GridFilter { FilterColumnName = "Vendor", FilterColumnId = nameof(ProductInventory.PrefVendorRefFullName) },
                };
                // Both sort commands reorder the rows currently shown, which are already filtered,
                // by QtyOnHand and replace the collection so the grid rebinds; ties keep their SKU
                // order because OrderBy is stable.
                SmalltoLargeCommand = new Command(() => ProductInventoryList = new ObservableCollection<ProductInventory>(ProductInventoryList.OrderBy(x => x.QtyOnHand)));
                LargetoSmallCommand = new Command(() => ProductInventoryList = new ObservableCollection<ProductInventory>(ProductInventoryList.OrderByDescending(x => x.QtyOnHand)));
                InventorySyncCommand = new Command(async () => await InventorySyncExecute());
                SortingChangedCommand = new Command<NotifyCollectionChangedEventArgs>(OnSortingChanged);
                // Only the picker's visibility depends on this option, so clients without it still
                // get the default site chosen by LoadWarehouses.
                IsVisibleWareHouse = Radius360XGlobal.IsAllow(Radius360XGlobal.ClientOptionEnum.ALLOW_IS_MULTI_WARE_HOUSE);
                // Runs after GridFilterList is set, because loading the rows passes that list to
                // GridFilter.Matches.
                LoadWarehouses();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vInventoryViewModel, ErrorViews.mInventoryViewModel);
            }
        }

        public ObservableCollection<ProductInventory> ProductInventoryList { get => productInventoryList; set => SetProperty(ref productInventoryList, value); }
        public ObservableCollection<GridFilter> GridFilterList { get => gridFilterList; set => SetProperty(ref gridFilterList, value); }

        /// <summary>
        /// The column that the search text is looked for in; any column while none is chosen.
        /// </summary>
        public GridFilter GridFilterModel
        {
            get => gridFilterModel;
            // Reloads only when SetProperty reports a new value, so choosing the same column again
            // does not rebuild the list.
            set { if (SetProperty(ref gridFilterModel, value)) LoadSearchedProductInventory(); }
        }

        public string ProductSearchBarText
        {
            get => productSearchBarText;
            set { if (SetProperty(ref productSearchBarText, value)) LoadSearchedProductInventory(); }
        }

        public bool IsVisibleSort => true;
        public string SmalltoLarge => "Small to Large";
        public string LargetoSmall => "Large to Small";
        public ObservableCollection<WarehouseMod> WarehouseList { get => warehouseList; set => SetProperty(ref warehouseList, value); }

        public WarehouseMod SelectedWarehouse
        {
            get => selectedWarehouse;
            set { if (SetProperty(ref selectedWarehouse, value)) LoadSearchedProductInventory(); }
        }

        public bool IsVisibleWareHouse { get => isVisibleWareHouse; set => SetProperty(ref isVisibleWareHouse, value); }

        public Command SmalltoLargeCommand { get; }
        public Command LargetoSmallCommand { get; }
        public Command InventorySyncCommand { get; }
        public Command SortingChangedCommand { get; }

        /// <summary>
        /// The warehouses, and the stock of the default site (of every warehouse when there is
        /// none).
        /// </summary>
        void LoadWarehouses()
        {
            WarehouseList = new ObservableCollection<WarehouseMod>(MainDefinitions.WarehouseDB.GetItems().Where(x => x.IsDeleted == 0).OrderBy(x => x.Name)
                .Select(x => new WarehouseMod { WareHouseId = x.Id, WareHouseName = x.Name, IsDefaultSite = x.IsDefaultSite }));
            // Sets the field rather than the property, so the setter's reload does not run; the
            // single reload below then replaces it. With no default site the selection is null and
            // every warehouse's stock is summed.
            selectedWarehouse = WarehouseList.FirstOrDefault(x => x.IsDefaultSite == 1);
            OnPropertyChanged(nameof(SelectedWarehouse));
            LoadSearchedProductInventory();
        }

        /// <summary>
        /// The stock of every product that is not deleted, as the screen's warehouse holds it.
        /// </summary>
        ObservableCollection<ProductInventory> LoadproductInventory()
        {
            ObservableCollection<ProductInventory> list = new ObservableCollection<ProductInventory>();
            try
            {
                // Reads the stock once and filters it in memory, keeping only the chosen
                // warehouse's rows, or every warehouse's rows while none is chosen.
                var stock = MainDefinitions.AccountInventoryDB.GetItems().Where(x => x.IsDeleted == 0 && (SelectedWarehouse == null || x.AccountId == SelectedWarehouse.WareHouseId)).ToList();
                // Sales-tax items are left out and the rest come in SKU order, which is the order
                // the grid shows until a sort is applied.
                foreach (Product product in MainDefinitions.ProductDB.GetItems().Where(x => x.IsDeleted == 0 && x.ItemType != ItemType.SalesTax.ToString()).OrderBy(x => x.Sku))
                {
                    // A product with no stock rows still gets a row, with every quantity at zero.
                    var rows = stock.Where(x => x.ProductId == product.Id).ToList();
                    ProductInventory item = new ProductInventory
                    {
                        ProductId = product.Id,
                        SkuProduct = product.Sku,
                        ProductName = product.Name,
                        ProductDescription = product.Description,
                        ProductTypes = MainDefinitions.ProductTypesDB.GetItem(product.ProductTypeId ?? "")?.Name ?? "",
                        PrefVendorRefFullName = product.PrefVendorRefFullName ?? "",
                        QtyOnHand = rows.Sum(x => x.QtyOnHand),
                        QtyOnSalesOrder = rows.Sum(x => x.QtyOnSalesOrder),
                        ReserveQty = rows.Sum(x => x.ReserveQty),
                    };
                    // On hand 10, on sales orders 3 and reserved 2 gives 5 available; when orders
                    // and reserves exceed stock the result is negative.
                    item.AvailableQty = item.QtyOnHand - item.QtyOnSalesOrder - item.ReserveQty;
                    list.Add(item);
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vInventoryViewModel, ErrorViews.mLoadproductInventory);
            }
            // After an exception the rows built so far are returned, so the grid can show part of
            // the products.
            return list;
        }

        /// <summary>
        /// The stock rows whose chosen column (any column while none is chosen) holds the search
        /// text.
        /// </summary>
        void LoadSearchedProductInventory()
        {
            try
            {
                // Rebuilds from the tables on every call and replaces the whole collection, so a
                // change to the search, the column or the warehouse also undoes any sort.
                ProductInventoryList = new ObservableCollection<ProductInventory>(LoadproductInventory().Where(x => GridFilter.Matches(x, GridFilterModel, GridFilterList, ProductSearchBarText)));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vInventoryViewModel, ErrorViews.mLoadSearchedProductInventory);
            }
        }

        /// <summary>
        /// Fetches the server's warehouses and stock, then lists them again.
        /// </summary>
        async Task InventorySyncExecute()
        {
            // Without a connection nothing is fetched and the loading flag is left untouched.
            if (!Radius360XGlobal.IsConnection())
                return;
            IsLoadingMoreItems = true;
            foreach (GenericItem table in inventoryTables)
            {
                // An empty response skips ModifiedDate_Reset for that table, and the loop goes on
                // to the next one.
                string result = await HttpClientController.GetSResponseString(table.m_sAPITableName);
                if (!string.IsNullOrEmpty(result))
                    HttpClientController.ModifiedDate_Reset(table.m_sTableName, result, "Inventory Sync Count: ");
            }
            IsLoadingMoreItems = false;
            // Reloads the warehouses and resets the selection to the default site, so a warehouse
            // the user picked before syncing is not kept.
            LoadWarehouses();
        }

        void OnSortingChanged(NotifyCollectionChangedEventArgs e)
        {
            try
            {
                var sorted = DataGridSortBehaviors.Sort(ProductInventoryList, e);
                // When DataGridSortBehaviors.Sort gives no order, the list is rebuilt from the
                // tables in SKU order with the current filter; otherwise its order replaces the
                // rows.
                if (sorted == null)
                    LoadSearchedProductInventory();
                else
                    ProductInventoryList = new ObservableCollection<ProductInventory>(sorted);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vInventoryViewModel, ErrorViews.mIOnSortingChanged);
            }
        }
    }
}
