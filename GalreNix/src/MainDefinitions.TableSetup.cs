/*
 * Runs three steps over the table objects whose lazy properties sit in the other part of
 * MainDefinitions. InitializeMainLibDefinitions hands each table a freshly constructed row object
 * through SetNames, once while the static guard stays set. InitializeMainLibDatabases calls
 * CreateIfNotExist on each table. CloseMasterDatatablesMain calls Close on the tables already
 * built. Reading a property in the first two methods builds its table object if the backing field
 * is still null. The close step reads the fields instead, so it only reaches objects that exist.
 * The three lists are kept by hand and do not hold exactly the same tables, so a new table has to
 * be added to each one separately.
 */
using GalreNix;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class MainDefinitions
    {
        /// <summary>
        /// This is an instance method, but the guard it checks is static, so the flag is shared by
        /// every MainDefinitions object. After the first run, a call from any instance only writes
        /// the welcome log line and returns without calling SetNames.
        /// </summary>
        public void InitializeMainLibDefinitions()
        {
            // This line is logged before the guard is checked, so it appears on every call,
            // including calls that do nothing else.
            Logger.LogInfo("MainLib", "InitializeMainLibDefinitions Welcome!");

            if (mg_bMainsInitOnlyOnce == false)
            {
                // The flag is raised before any SetNames call rather than after them. If one of
                // them throws, the rest of the list is skipped, and later calls see the flag set
                // and do not try again.
                mg_bMainsInitOnlyOnce = true;

                Logger.LogInfo("MainLib", "InitializeMainLibDefinitions Setting more names.");
                


                // Each line reads a table property, which builds its table object on first use. It
                // then passes a new default-constructed row of the matching type, so every row
                // type listed here needs an accessible parameterless constructor. SetNames
                // receives only that fresh object and no other data.
                AccountInventoryDB.SetNames(new AccountInventory());
                AddressDB.SetNames(new Address());
                AllocationDB.SetNames(new Allocation());
                WarehouseAllocationDB.SetNames(new WarehouseAllocation());
                CustomerPriceListDB.SetNames(new CustomerPriceList());
                AssetConditionDB.SetNames(new AssetCondition());
                AssetDispositionDB.SetNames(new AssetDisposition());
                AssetDB.SetNames(new Asset());
                AssetTransactionDB.SetNames(new AssetTransaction());
                CashSalesDB.SetNames(new CashSales());
                ClientDB.SetNames(new Client());
                CollectionDistributionDB.SetNames(new CollectionDistribution());
                CollectionDB.SetNames(new Collection());
                CollectionTypesDB.SetNames(new CollectionTypes());
                CustomerDB.SetNames(new Customer());
                CustomerCustomFieldDB.SetNames(new CustomerCustomField());
                CustomerCustomInfoDB.SetNames(new CustomerCustomInfo());
                CustomerCustomMapDB.SetNames(new CustomerCustomMap());
                // CustomerPriceListRestrictions, SalesCallPriceListRestrictions and User_Roles go
                // to NonIdDB tables, not GenericDB ones. The call reads the same, but the SetNames
                // that runs is the NonIdDB member.
                CustomerPriceListRestrictionsDB.SetNames(new CustomerPriceListRestrictions());
                CustomerTaxCodesDB.SetNames(new CustomerTaxCodes());
                CustomerTermsDB.SetNames(new CustomerTerms());
                CustomerAccountStatusDB.SetNames(new CustomerAccountStatus());
                DriverDB.SetNames(new Driver());
                LoaderDriverMapDB.SetNames(new LoaderDriverMap());
                SOPickingStatusDB.SetNames(new SOPickingStatus());
                SOPickingStatusMsgDB.SetNames(new SOPickingStatusMsg());
                SOPickingOrderItemNotesDB.SetNames(new SOPickingOrderItemNotes());
                DeliveryOrderDB.SetNames(new DeliveryOrder());
                DeliveryOrderItemDB.SetNames(new DeliveryOrderItem());
                InventoryCodesDB.SetNames(new InventoryCodes());
                InvoiceItemsDB.SetNames(new InvoiceItems());
                // InvoicesDB returns a DBDalratecInvoices, so this SetNames is that class's member
                // and not the GenericDB one.
                InvoicesDB.SetNames(new Invoices());
                InvoiceStopDB.SetNames(new InvoiceStop());
                InvoiceImageDB.SetNames(new InvoiceImage());
                PackagesDB.SetNames(new Packages());
                PortfoliosDB.SetNames(new Portfolios());
                PortfolioItemDB.SetNames(new PortfolioItems());
                PriceListItemsDB.SetNames(new PriceListItems());
                PriceListsDB.SetNames(new PriceLists());
                ProductDB.SetNames(new Product());
                ProductCustomFieldDB.SetNames(new ProductCustomField());
                ProductCustomInfoDB.SetNames(new ProductCustomInfo());
                ProductCustomMapDB.SetNames(new ProductCustomMap());
                ProductTypesDB.SetNames(new ProductTypes());
                ProductImagesDB.SetNames(new ProductImages());
                RouteDB.SetNames(new Route());
                ClientOptionDB.SetNames(new ClientOption());
                SalesCallPriceListRestrictionsDB.SetNames(new SalesCallPriceListRestrictions());
                SalesCallsDB.SetNames(new SalesCalls());
                CreditMemoDB.SetNames(new CreditMemo());
                CreditMemoLineItemDB.SetNames(new CreditMemoLineItem());
                SalesOrderLocalDB.SetNames(new SalesOrderLocal());
                SalesOrderItemLocalDB.SetNames(new SalesOrderItemLocal());
                SalesOrderDB.SetNames(new SalesOrder());
                SalesOrderItemDB.SetNames(new SalesOrderItem());
                ScheduledCallsDB.SetNames(new ScheduledCalls());
                ScheduledDriverDB.SetNames(new ScheduledDriver());
                ShippingDaysDB.SetNames(new ShippingDays());
                ShipMethodsDB.SetNames(new ShipMethods());
                TerritoryDB.SetNames(new Territory());
                UsersDB.SetNames(new Users());
                User_RolesDB.SetNames(new User_Roles());
                WarehouseDB.SetNames(new Warehouse());
                StopDB.SetNames(new Stop());
                ProductCatalogDB.SetNames(new ProductCatalog());
                CatalogDB.SetNames(new Catalog());
                CatalogFieldDB.SetNames(new CatalogField());
                CatalogPriceDB.SetNames(new CatalogPrice());
                CatalogPackageDB.SetNames(new CatalogPackage());
                SalesOrderDocumentDB.SetNames(new SalesOrderDocument());
                MasterCustomDB.SetNames(new MasterCustom());
                MasterGridCustomDB.SetNames(new MasterGridCustom());
                MasterButtonCustomDB.SetNames(new MasterButtonCustom());
                EmailSetupDB.SetNames(new EmailSetup());
                AppErrorLogsDB.SetNames(new AppErrorLogs());
                PricingModuleDB.SetNames(new PricingModule());
                // SalesOrderOption and Version have properties but no entry here or in
                // InitializeMainLibDatabases, so this method never builds or names their table
                // objects.
                AppVersionDB.SetNames(new AppVersion());
                

                // This line is written only on the first run, after every SetNames has returned.
                // If it is missing from the log after the earlier "Setting more names" line, one
                // of the calls threw partway through the list.
                Logger.LogInfo("MainLib", "InitializeMainLibDefinitions Names Set.");


            }

           

        }

        /// <summary>
        /// Each check tests the public backing field rather than the property, because reading the
        /// property would build a new table object only to close it. For example, if only
        /// CustomerDB and ProductDB were read since start, only customerDBR and productDBR are
        /// non-null, and only those two get Close. Close leaves every field set, so later property
        /// reads return the same objects, and calling this method again calls Close on them again.
        /// </summary>
        public static void CloseMasterDatatablesMain()
        {
            if (accountInventoryDBR != null) AccountInventoryDB.Close();
            if (addressDBR != null) AddressDB.Close();
            if (allocationDBR != null) AllocationDB.Close();
            if (warehouseAllocationDBR != null) WarehouseAllocationDB.Close();
            if (customerPriceListDBR != null) CustomerPriceListDB.Close();
            if (assetConditionDBR != null) AssetConditionDB.Close();
            if (assetDispositionDBR != null) AssetDispositionDB.Close();
            if (assetDBR != null) AssetDB.Close();
            if (assetTransactionDBR != null) AssetTransactionDB.Close();
            if (cashSalesDBR != null) CashSalesDB.Close();
            if (collectionDistributionDBR != null) CollectionDistributionDB.Close();
            if (collectionDBR != null) CollectionDB.Close();
            if (collectionTypesDBR != null) CollectionTypesDB.Close();
            if (customerDBR != null) CustomerDB.Close();
            if (customerCustomFieldDBR != null) CustomerCustomFieldDB.Close();
            if (customerCustomInfoDBR != null) CustomerCustomInfoDB.Close();
            if (customerCustomMapDBR != null) CustomerCustomMapDB.Close();
            if (customerPriceListRestrictionsDBR != null) CustomerPriceListRestrictionsDB.Close();
            if (customerTaxCodesDBR != null) CustomerTaxCodesDB.Close();
            if (customerTermsDBR != null) CustomerTermsDB.Close();
            if (customerAccountStatusDBR != null) CustomerAccountStatusDB.Close();
            if (driverDBR != null) DriverDB.Close();
            if (loaderDriverMapDBR != null) LoaderDriverMapDB.Close();
            if (deliveryOrderDBR != null) DeliveryOrderDB.Close();
            if (deliveryOrderItemDBR != null) DeliveryOrderItemDB.Close();
            if (inventoryCodesDBR != null) InventoryCodesDB.Close();
            // Field names do not always follow property names here. InvoiceItemsDB and InvoicesDB
            // use oginvoiceItemsDBR and oginvoicesDBR, PortfolioItemDB uses portfolioItemsDBR, and
            // User_RolesDB uses userRolesDBR. Each check must name the field that its own
            // property's getter fills.
            if (oginvoiceItemsDBR != null) InvoiceItemsDB.Close();
            if (oginvoicesDBR != null) InvoicesDB.Close();
            if (invoiceStopDBR != null) InvoiceStopDB.Close();
            if (invoiceImageDBR != null) InvoiceImageDB.Close();
            if ( packagesDBR != null) PackagesDB.Close();
            if (portfoliosDBR != null) PortfoliosDB.Close();
            if (portfolioItemsDBR != null) PortfolioItemDB.Close();
            if (priceListItemsDBR != null) PriceListItemsDB.Close();
            if (priceListsDBR != null) PriceListsDB.Close();
            if (productDBR != null) ProductDB.Close();
            if (productCustomFieldDBR != null) ProductCustomFieldDB.Close();
            if (productCustomInfoDBR != null) ProductCustomInfoDB.Close();
            if (productCustomMapDBR != null) ProductCustomMapDB.Close();
            if (productTypesDBR != null) ProductTypesDB.Close();
            if (productImagesDBR != null) ProductImagesDB.Close();
            if (routeDBR != null) RouteDB.Close();
            if (salesCallPriceListRestrictionsDBR != null) SalesCallPriceListRestrictionsDB.Close();
            if (salesCallsDBR != null) SalesCallsDB.Close();
            if (creditMemoDBR != null) CreditMemoDB.Close();
            if (creditMemoLineItemDBR != null) CreditMemoLineItemDB.Close();
            if (salesOrderLocalDBR != null) SalesOrderLocalDB.Close();
            if (salesOrderItemLocalDBR != null) SalesOrderItemLocalDB.Close();
            if (salesOrderDBR != null) SalesOrderDB.Close();
            if (salesOrderItemDBR != null) SalesOrderItemDB.Close();
            // SalesOrderOption and Version are closed here even though neither initialization
            // method reads them. Their fields are non-null only if some other code has read those
            // properties.
            if (salesOrderOptionDBR != null) SalesOrderOptionDB.Close();
            if (scheduledCallsDBR != null) ScheduledCallsDB.Close();
            if (loaderDriverMapDBR != null) LoaderDriverMapDB.Close();
            if (sOPickingStatusDBR != null) SOPickingStatusDB.Close();
            if (sOPickingStatusMsgDBR != null) SOPickingStatusMsgDB.Close();
            if (sOPickingOrderItemNotesDBR != null) SOPickingOrderItemNotesDB.Close();
            if (scheduledDriverDBR != null) ScheduledDriverDB.Close();
            if (territoryDBR != null) TerritoryDB.Close();
            if (stopDBR != null) StopDB.Close();
            if (productCatalogDBR != null) ProductCatalogDB.Close();
            if (catalogPackageDBR != null) CatalogPackageDB.Close();
            if (catalogFieldDBR != null) CatalogFieldDB.Close();
            if (catalogPriceDBR != null) CatalogPriceDB.Close();
            if (catalogDBR != null) CatalogDB.Close();
            if (salesOrderDocumentDBR != null) SalesOrderDocumentDB.Close();
            if (shippingDaysDBR != null) ShippingDaysDB.Close();
            if (shipMethodsDBR != null) ShipMethodsDB.Close();
            if (usersDBR != null) UsersDB.Close();
            if (userRolesDBR != null) User_RolesDB.Close();
            if (warehouseDBR != null) WarehouseDB.Close();
            if (versionDBR != null) VersionDB.Close();
            if (masterCustomDBR != null)MasterCustomDB.Close();
            // From here on, Close is called on the field instead of the property. The field was
            // just found non-null and the getter returns that same field, so both paths reach the
            // same object.
            if (masterGridCustomDBR != null) masterGridCustomDBR.Close();
            if (masterButtonCustomDBR != null) masterButtonCustomDBR.Close();
            if (emailSetupDBR != null) emailSetupDBR.Close();
            if (pricingModuleDBR != null) pricingModuleDBR.Close();
            if (appVersionDBR != null) appVersionDBR.Close();
        }

        /// <summary>
        /// This method is static and not guarded by mg_bMainsInitOnlyOnce, so every call runs the
        /// whole list, and nothing here forces it to come before or after
        /// InitializeMainLibDefinitions. What a repeated call changes depends on each
        /// CreateIfNotExist. Any table object not yet built is created by its getter along the way.
        /// </summary>
        public static void InitializeMainLibDatabases()
        {
            Logger.LogInfo("MainDefinitions", "InitializeMainLibDatabases Welcome!");

            AccountInventoryDB.CreateIfNotExist();
            AddressDB.CreateIfNotExist();
            AllocationDB.CreateIfNotExist();
            WarehouseAllocationDB.CreateIfNotExist();
            CustomerPriceListDB.CreateIfNotExist();
            AssetConditionDB.CreateIfNotExist();
            AssetDispositionDB.CreateIfNotExist();
            AssetDB.CreateIfNotExist();
            AssetTransactionDB.CreateIfNotExist();
            CashSalesDB.CreateIfNotExist();
            ClientDB.CreateIfNotExist();
            CollectionDistributionDB.CreateIfNotExist();
            CollectionDB.CreateIfNotExist();
            CollectionTypesDB.CreateIfNotExist();
            CustomerDB.CreateIfNotExist();
            CustomerCustomFieldDB.CreateIfNotExist();
            CustomerCustomInfoDB.CreateIfNotExist();
            CustomerCustomMapDB.CreateIfNotExist();
            CustomerPriceListRestrictionsDB.CreateIfNotExist();
            CustomerTaxCodesDB.CreateIfNotExist();
            CustomerTermsDB.CreateIfNotExist();
            CustomerAccountStatusDB.CreateIfNotExist();
            DriverDB.CreateIfNotExist();
            LoaderDriverMapDB.CreateIfNotExist();
            SOPickingStatusDB.CreateIfNotExist();
            SOPickingStatusMsgDB.CreateIfNotExist();
            SOPickingOrderItemNotesDB.CreateIfNotExist();
            DeliveryOrderDB.CreateIfNotExist();
            DeliveryOrderItemDB.CreateIfNotExist();
            InventoryCodesDB.CreateIfNotExist();
            InvoiceItemsDB.CreateIfNotExist();
            InvoicesDB.CreateIfNotExist();
            InvoiceStopDB.CreateIfNotExist();
            InvoiceImageDB.CreateIfNotExist();
            PackagesDB.CreateIfNotExist();
            PortfoliosDB.CreateIfNotExist();
            PortfolioItemDB.CreateIfNotExist();
            PriceListItemsDB.CreateIfNotExist();
            PriceListsDB.CreateIfNotExist();
            ProductDB.CreateIfNotExist();
            ProductCustomFieldDB.CreateIfNotExist();
            ProductCustomInfoDB.CreateIfNotExist();
            ProductCustomMapDB.CreateIfNotExist();
            ProductTypesDB.CreateIfNotExist();
            ProductImagesDB.CreateIfNotExist();
            RouteDB.CreateIfNotExist();
            ClientOptionDB.CreateIfNotExist();
            SalesCallPriceListRestrictionsDB.CreateIfNotExist();
            SalesCallsDB.CreateIfNotExist();
            SalesOrderDB.CreateIfNotExist();
            SalesOrderItemDB.CreateIfNotExist();
            ScheduledCallsDB.CreateIfNotExist();
            ScheduledDriverDB.CreateIfNotExist();
            ShippingDaysDB.CreateIfNotExist();
            ShipMethodsDB.CreateIfNotExist();
            TerritoryDB.CreateIfNotExist();
            UsersDB.CreateIfNotExist();
            User_RolesDB.CreateIfNotExist();
            WarehouseDB.CreateIfNotExist();
            StopDB.CreateIfNotExist();
            ProductCatalogDB.CreateIfNotExist();
            CatalogPackageDB.CreateIfNotExist();
            CatalogFieldDB.CreateIfNotExist();
            CatalogPriceDB.CreateIfNotExist();
            CatalogDB.CreateIfNotExist();
            PricingModuleDB.CreateIfNotExist();
            SalesOrderDocumentDB.CreateIfNotExist();
            MasterCustomDB.CreateIfNotExist();
            MasterGridCustomDB.CreateIfNotExist();
            MasterButtonCustomDB.CreateIfNotExist();
            CreditMemoDB.CreateIfNotExist();
            CreditMemoLineItemDB.CreateIfNotExist();
            SalesOrderLocalDB.CreateIfNotExist();
            SalesOrderItemLocalDB.CreateIfNotExist();
            EmailSetupDB.CreateIfNotExist();
            AppErrorLogsDB.CreateIfNotExist();
            AppVersionDB.CreateIfNotExist();

            // If any CreateIfNotExist throws, the method stops at that point, so later tables in
            // the list are not created and this completion line is not logged.
            Logger.LogInfo("MainDefinitions", "InitializeMainLibDatabases CreateIfNotExist completed.");
  
        }


        /// <summary>
        /// The guard is static and public, so every instance shares one flag. Code outside can
        /// clear it, and the next InitializeMainLibDefinitions call then runs the whole SetNames
        /// list again.
        /// </summary>
        public static bool mg_bMainsInitOnlyOnce = false;
    }
}
