
/*
 * Holds app-wide constants and one lazily built table object per row type, each behind a static
 * read-only property. The constants are the log tag, two three-part version numbers, product and
 * platform GUID strings, and two web API status strings. Each property checks its public static
 * backing field; on the first read while that field is null it builds a GenericDB, NonIdDB or
 * DBDalratecInvoices, and after that it returns the same object. The fields are the shared state.
 * The other part of MainDefinitions reads the properties when setting names and creating tables,
 * and reads the fields when closing. Because the fields are public, any code can replace or clear
 * one, and the next property read then builds a new object.
 */
namespace GalreNix
{
    public partial class MainDefinitions
    {
        /// <summary>
        /// The tag of the app-wide log lines.
        /// </summary>
        public const string AppName = "GalreNix";

        /// <summary>
        /// These are the major, minor and revision parts of the layout database version, kept as
        /// separate ints; read together they give 1.1.50.
        /// </summary>
        public const int RADIUS360_LAYOUT_DATABASE_MAJOR_VERSION = 1;
        public const int RADIUS360_LAYOUT_DATABASE_MINOR_VERSION = 1;
        public const int RADIUS360_LAYOUT_DATABASE_REVISION_VERSION = 50;

        /// <summary>
        /// The database version uses the same three-part form, 1.0.78. It is kept apart from the
        /// layout version above, so either one can change without the other.
        /// </summary>
        public const int RADIUS360_DATABASE_MAJOR_VERSION = 1;
        public const int RADIUS360_DATABASE_MINOR_VERSION = 0;
        public const int RADIUS360_DATABASE_REVISION_VERSION = 78;

        // SAME APP GUID for all apps that share the same Radius Data Product
        public const string RADIUS360_DSD_GUID = "743a6bd5-fa74-4f20-93d7-f204f4ea3ffa";
        /// <summary>
        /// The product GUIDs are plain lower-case strings, not Guid values. A string comparison
        /// against them is case-sensitive unless the caller asks for otherwise.
        /// </summary>
        public const string RADIUS360_RM_GUID = "b448e769-d197-4fdc-a803-6d590b66e20e";
        public const string RADIUS360_SFA_GUID = "487b2470-cbc2-4c5e-beb3-4fc707da6e7e";
        public const string RADIUS360_DM_GUID = "86ffb74e-f293-4487-899e-97bd4602d052";
        public const string RADIUS360_WR_GUID = "d8e52253-6d09-4c98-8235-0125f662f129";

        /// <summary>
        /// This constant and RADIUS360_SFA_GUID hold equal strings. A switch statement therefore
        /// cannot use both as case labels, and an equality test cannot tell them apart.
        /// </summary>
        public const string RADIUS360_SFA_RM_GUID = "487b2470-cbc2-4c5e-beb3-4fc707da6e7e";  // Same as SFA Only due to sharing DB
        public const string RADIUS360_SFA_RM_DSD_GUID = "9f961397-7b6d-4f68-b999-505388441bf5";   // All three.

        /// <summary>
        /// The platform GUIDs are written in upper case, unlike the product GUIDs above. An ordinal
        /// comparison between one of them and a lower-cased string does not match.
        /// </summary>
        public const string PLATFORM_UWP_GUID = "E14C04F7-315C-4A1A-9EBA-6904CE6722A5";
        public const string PLATFORM_ANDROID_GUID = "9D45A741-A429-4696-BF3B-66FB87F542AE";
        public const string PLATFORM_iOS_GUID = "97B03283-9CAC-4BF6-ADEA-57238E61D405";
        public const string PLATFORM_COMMON_GUID = "F66999BE-F94C-4DC6-B7CF-BC5734191EA4";

        /// <summary>
        /// Unlike the constants around it, this is a writable public static field, so it holds
        /// whatever was last assigned anywhere in the process.
        /// </summary>
        public static string mg_appDefGUID = "";

        /// <summary>
        /// Both web API strings hold their own names as their values, so a received status text can
        /// be compared straight against these constants.
        /// </summary>
        public const string WEBAPI_FILENAME_PROCESS_STARTED = "FILENAME_PROCESS_STARTED";
        public const string WEBAPI_FILENAME_WAS_EMPTY = "FILENAME_WAS_EMPTY";

        /// <summary>
        /// On the first read while accountInventoryDBR is null, this builds a
        /// GenericDB&lt;AccountInventory&gt; and stores it; every later read returns that stored
        /// object. Every property below has this same shape, and only the table class, row type and
        /// field differ.
        /// </summary>
        public static GenericDB<AccountInventory> AccountInventoryDB 
        {
            get
            {
                // The getter tests the field rather than any state of the object, so a table that
                // CloseMasterDatatablesMain has closed is returned as it is, not replaced with a
                // fresh one.
                if (accountInventoryDBR == null)
                    accountInventoryDBR = new GenericDB<AccountInventory>();

                return accountInventoryDBR;
            }
        }
        /// <summary>
        /// The field is public so the close step can test it without going through the getter.
        /// Assigning null here makes the next read of the property build a new
        /// GenericDB&lt;AccountInventory&gt;.
        /// </summary>
        public static GenericDB<AccountInventory> accountInventoryDBR = null;

        /// <summary>
        /// The property returns the concrete GenericDB&lt;Address&gt; type, not an interface, so
        /// callers reach GenericDB members directly.
        /// </summary>
        public static GenericDB<Address> AddressDB
        {
            get
            {
                if (addressDBR == null)
                    addressDBR = new GenericDB<Address>();

                return addressDBR;
            }
        }
        public static GenericDB<Address> addressDBR = null;

        /// <summary>
        /// Allocation and WarehouseAllocation below are separate row types with separate fields, so
        /// each is built, named, created and closed on its own.
        /// </summary>
        public static GenericDB<Allocation> AllocationDB 
        {
            get
            {
                if (allocationDBR == null)
                    allocationDBR = new GenericDB<Allocation>();

                return allocationDBR;
            }
        }
        public static GenericDB<Allocation> allocationDBR = null;

        /// <summary>
        /// The property has no setter, so the only way to swap this table object is to write
        /// warehouseAllocationDBR directly.
        /// </summary>
        public static GenericDB<WarehouseAllocation> WarehouseAllocationDB 
        { 
            get
            {
                if (warehouseAllocationDBR == null)
                    warehouseAllocationDBR = new GenericDB<WarehouseAllocation>();

                return warehouseAllocationDBR;
            }
        }
        public static GenericDB<WarehouseAllocation> warehouseAllocationDBR = null;



        /// <summary>
        /// CustomerPriceList is a GenericDB, while CustomerPriceListRestrictions further down is a
        /// NonIdDB, so the two related names do not share a table class.
        /// </summary>
        public static GenericDB<CustomerPriceList> CustomerPriceListDB 
        {
            get
            {
                if (customerPriceListDBR == null)
                    customerPriceListDBR = new GenericDB<CustomerPriceList>();

                return customerPriceListDBR;
            }
        }
        public static GenericDB<CustomerPriceList> customerPriceListDBR = null;

        /// <summary>
        /// Each of the four asset tables has its own field. The close step tests each field
        /// separately, so closing one never builds another.
        /// </summary>
        public static GenericDB<AssetCondition> AssetConditionDB 
        {
            get
            {
                if (assetConditionDBR == null)
                    assetConditionDBR = new GenericDB<AssetCondition>();

                return assetConditionDBR;
            }
        }
        public static GenericDB<AssetCondition> assetConditionDBR = null;

        public static GenericDB<AssetDisposition> AssetDispositionDB 
        {
            get
            {
                if (assetDispositionDBR == null)
                    assetDispositionDBR = new GenericDB<AssetDisposition>();

                return assetDispositionDBR;
            }
        }
        public static GenericDB<AssetDisposition> assetDispositionDBR = null;

        public static GenericDB<Asset> AssetDB 
        {
            get
            {
                if (assetDBR == null)
                    assetDBR = new GenericDB<Asset>();

                return assetDBR;
            }
        }
        public static GenericDB<Asset> assetDBR = null;

        public static GenericDB<AssetTransaction> AssetTransactionDB 
        {
            get
            {
                if (assetTransactionDBR == null)
                    assetTransactionDBR = new GenericDB<AssetTransaction>();

                return assetTransactionDBR;
            }
        }
        public static GenericDB<AssetTransaction> assetTransactionDBR = null;

        /// <summary>
        /// On a single thread this getter cannot return null, because it assigns the field before
        /// returning it. Reading cashSalesDBR directly gives no such promise.
        /// </summary>
        public static GenericDB<CashSales> CashSalesDB
        {
            get
            {
                if (cashSalesDBR == null)
                    cashSalesDBR = new GenericDB<CashSales>();

                return cashSalesDBR;
            }
        }
        public static GenericDB<CashSales> cashSalesDBR = null;

        /// <summary>
        /// CloseMasterDatatablesMain has no test on clientDBR, so both initialization methods build
        /// this object but the close method makes no Close call on it.
        /// </summary>
        public static GenericDB<Client> ClientDB 
        {
            get
            {
                if (clientDBR == null)
                    clientDBR = new GenericDB<Client>();

                return clientDBR;
            }
        }
        public static GenericDB<Client> clientDBR = null;



        public static GenericDB<CollectionDistribution> CollectionDistributionDB 
        {
            get
            {
                if (collectionDistributionDBR == null)
                    collectionDistributionDBR = new GenericDB<CollectionDistribution>();

                return collectionDistributionDBR;
            }
        }
        public static GenericDB<CollectionDistribution> collectionDistributionDBR = null;

        /// <summary>
        /// CollectionDB and CollectionTypesDB are distinct tables whose fields differ only by the
        /// Types suffix. That difference matters when the close list is edited.
        /// </summary>
        public static GenericDB<Collection> CollectionDB 
        {
            get
            {
                if (collectionDBR == null)
                    collectionDBR = new GenericDB<Collection>();

                return collectionDBR;
            }
        }
        public static GenericDB<Collection> collectionDBR = null;

        public static GenericDB<CollectionTypes> CollectionTypesDB
        {
            get
            {
                if (collectionTypesDBR == null)
                    collectionTypesDBR = new GenericDB<CollectionTypes>();

                return collectionTypesDBR;
            }
        }
        public static GenericDB<CollectionTypes> collectionTypesDBR = null;

        /// <summary>
        /// The customer tables from here through CustomerAccountStatusDB appear in the same
        /// relative order in all three lists of the other part.
        /// </summary>
        public static GenericDB<Customer> CustomerDB 
        {
            get
            {
                if (customerDBR == null)
                    customerDBR = new GenericDB<Customer>();

                return customerDBR;
            }
        }
        public static GenericDB<Customer> customerDBR = null;

        public static GenericDB<CustomerCustomField> CustomerCustomFieldDB 
        {
            get
            {
                if (customerCustomFieldDBR == null)
                    customerCustomFieldDBR = new GenericDB<CustomerCustomField>();

                return customerCustomFieldDBR;
            }
        }
        public static GenericDB<CustomerCustomField> customerCustomFieldDBR = null;

        public static GenericDB<CustomerCustomInfo> CustomerCustomInfoDB 
        {
            get
            {
                if (customerCustomInfoDBR == null)
                    customerCustomInfoDBR = new GenericDB<CustomerCustomInfo>();

                return customerCustomInfoDBR;
            }
        }
        public static GenericDB<CustomerCustomInfo> customerCustomInfoDBR = null;

        public static GenericDB<CustomerCustomMap> CustomerCustomMapDB 
        {
            get
            {
                if (customerCustomMapDBR == null)
                    customerCustomMapDBR = new GenericDB<CustomerCustomMap>();

                return customerCustomMapDBR;
            }
        }
        public static GenericDB<CustomerCustomMap> customerCustomMapDBR = null;

        /// <summary>
        /// This property returns a NonIdDB rather than a GenericDB. The other part calls SetNames,
        /// CreateIfNotExist and Close on it just as on the GenericDB tables, so NonIdDB has to
        /// offer those three members.
        /// </summary>
        public static NonIdDB<CustomerPriceListRestrictions> CustomerPriceListRestrictionsDB
        {
            get
            {
                if (customerPriceListRestrictionsDBR == null)
                    customerPriceListRestrictionsDBR = new NonIdDB<CustomerPriceListRestrictions>();

                return customerPriceListRestrictionsDBR;
            }
        }
        /// <summary>
        /// Typed as NonIdDB, so only a NonIdDB or a subclass of it can be stored here.
        /// </summary>
        public static NonIdDB<CustomerPriceListRestrictions> customerPriceListRestrictionsDBR = null;

        public static GenericDB<CustomerTaxCodes> CustomerTaxCodesDB 
        {
            get
            {
                if (customerTaxCodesDBR == null)
                    customerTaxCodesDBR = new GenericDB<CustomerTaxCodes>();

                return customerTaxCodesDBR;
            }
        }
        public static GenericDB<CustomerTaxCodes> customerTaxCodesDBR = null;

        public static GenericDB<CustomerTerms> CustomerTermsDB 
        {
            get
            {
                if (customerTermsDBR == null)
                    customerTermsDBR = new GenericDB<CustomerTerms>();

                return customerTermsDBR;
            }
        }
        public static GenericDB<CustomerTerms> customerTermsDBR = null;

        public static GenericDB<CustomerAccountStatus> CustomerAccountStatusDB 
        {
            get
            {
                if (customerAccountStatusDBR == null)
                    customerAccountStatusDBR = new GenericDB<CustomerAccountStatus>();

                return customerAccountStatusDBR;
            }
        }
        public static GenericDB<CustomerAccountStatus> customerAccountStatusDBR = null;

        /// <summary>
        /// Driver and LoaderDriverMap are separate tables, and reading one does not build the
        /// other.
        /// </summary>
        public static GenericDB<Driver> DriverDB 
        {
            get
            {
                if (driverDBR == null)
                    driverDBR = new GenericDB<Driver>();

                return driverDBR;
            }
        }
        public static GenericDB<Driver> driverDBR = null;

        public static GenericDB<LoaderDriverMap> LoaderDriverMapDB 
        {
            get
            {
                if (loaderDriverMapDBR == null)
                    loaderDriverMapDBR = new GenericDB<LoaderDriverMap>();

                return loaderDriverMapDBR;
            }
        }
        public static GenericDB<LoaderDriverMap> loaderDriverMapDBR = null;

        /// <summary>
        /// Declaration order here has no effect, because objects are built in the order their
        /// properties are first read. Both initialization lists read SOPickingStatusDB before this
        /// one.
        /// </summary>
        public static GenericDB<SOPickingStatusMsg> SOPickingStatusMsgDB 
        {
            get
            {
                if (sOPickingStatusMsgDBR == null)
                    sOPickingStatusMsgDBR = new GenericDB<SOPickingStatusMsg>();

                return sOPickingStatusMsgDBR;
            }
        }
        public static GenericDB<SOPickingStatusMsg> sOPickingStatusMsgDBR = null;

        public static GenericDB<SOPickingStatus> SOPickingStatusDB 
        {
            get
            {
                if (sOPickingStatusDBR == null)
                    sOPickingStatusDBR = new GenericDB<SOPickingStatus>();

                return sOPickingStatusDBR;
            }
        }
        public static GenericDB<SOPickingStatus> sOPickingStatusDBR = null;

        public static GenericDB<SOPickingOrderItemNotes> SOPickingOrderItemNotesDB
        {
            get
            {
                if (sOPickingOrderItemNotesDBR == null)
                    sOPickingOrderItemNotesDBR = new GenericDB<SOPickingOrderItemNotes>();

                return sOPickingOrderItemNotesDBR;
            }
        }
        public static GenericDB<SOPickingOrderItemNotes> sOPickingOrderItemNotesDBR = null;

        /// <summary>
        /// InvoiceStop and InvoiceImage keep their own fields, invoiceStopDBR and invoiceImageDBR.
        /// These are the names the close step tests.
        /// </summary>
        public static GenericDB<InvoiceStop> InvoiceStopDB
        {
            get
            {
                if (invoiceStopDBR == null)
                    invoiceStopDBR = new GenericDB<InvoiceStop>();

                return invoiceStopDBR;
            }
        }
        public static GenericDB<InvoiceStop> invoiceStopDBR = null;

        public static GenericDB<InvoiceImage> InvoiceImageDB
        {
            get
            {
                if (invoiceImageDBR == null)
                    invoiceImageDBR = new GenericDB<InvoiceImage>();

                return invoiceImageDBR;
            }
        }
        public static GenericDB<InvoiceImage> invoiceImageDBR = null;

        /// <summary>
        /// DeliveryOrder and DeliveryOrderItem are built independently, so the item table can exist
        /// while the order table is still null.
        /// </summary>
        public static GenericDB<DeliveryOrder> DeliveryOrderDB 
        {
            get
            {
                if (deliveryOrderDBR == null)
                    deliveryOrderDBR = new GenericDB<DeliveryOrder>();

                return deliveryOrderDBR;
            }
        }
        public static GenericDB<DeliveryOrder> deliveryOrderDBR = null;

        public static GenericDB<DeliveryOrderItem> DeliveryOrderItemDB 
        {
            get
            {
                if (deliveryOrderItemDBR == null)
                    deliveryOrderItemDBR = new GenericDB<DeliveryOrderItem>();

                return deliveryOrderItemDBR;
            }
        }
        public static GenericDB<DeliveryOrderItem> deliveryOrderItemDBR = null;


        public static GenericDB<InventoryCodes> InventoryCodesDB 
        {
            get
            {
                if (inventoryCodesDBR == null)
                    inventoryCodesDBR = new GenericDB<InventoryCodes>();

                return inventoryCodesDBR;
            }
        }
        public static GenericDB<InventoryCodes> inventoryCodesDBR = null;

        /// <summary>
        /// The backing field is named oginvoiceItemsDBR, which does not follow the property name.
        /// The close step tests this field, so renaming it means changing both places.
        /// </summary>
        public static GenericDB<InvoiceItems> InvoiceItemsDB
        {
            get
            {
                if (oginvoiceItemsDBR == null)
                    oginvoiceItemsDBR = new GenericDB<InvoiceItems>();

                return oginvoiceItemsDBR;
            }
        }
        public static GenericDB<InvoiceItems> oginvoiceItemsDBR = null;

        /// <summary>
        /// Unlike its neighbours, this returns a DBDalratecInvoices, which is its own class and not
        /// a GenericDB. The other part relies on that class having SetNames, CreateIfNotExist and
        /// Close.
        /// </summary>
        public static DBDalratecInvoices InvoicesDB 
        {
            get
            {
                if (oginvoicesDBR == null)
                    oginvoicesDBR = new DBDalratecInvoices();

                return oginvoicesDBR;
            }
        }
        /// <summary>
        /// Only a DBDalratecInvoices or a subclass of it fits in this field.
        /// </summary>
        public static DBDalratecInvoices oginvoicesDBR = null;

        /// <summary>
        /// The close step calls Close through pricingModuleDBR directly rather than this property.
        /// While the field is non-null, both reach the same object.
        /// </summary>
        public static GenericDB<PricingModule> PricingModuleDB
        {
            get
            {
                if (pricingModuleDBR == null)
                    pricingModuleDBR = new GenericDB<PricingModule>();

                return pricingModuleDBR;
            }
        }
        public static GenericDB<PricingModule> pricingModuleDBR = null;

        public static GenericDB<Packages> PackagesDB 
        {
            get
            {
                if (packagesDBR == null)
                    packagesDBR = new GenericDB<Packages>();

                return packagesDBR;
            }
        }
        public static GenericDB<Packages> packagesDBR = null;

        public static GenericDB<Portfolios> PortfoliosDB 
        {
            get
            {
                if (portfoliosDBR == null)
                    portfoliosDBR = new GenericDB<Portfolios>();

                return portfoliosDBR;
            }
        }
        public static GenericDB<Portfolios> portfoliosDBR = null;

        /// <summary>
        /// The property name is singular, while the row type and the field, portfolioItemsDBR, are
        /// plural. The initialization lists read the property, and the close check reads the field.
        /// </summary>
        public static GenericDB<PortfolioItems> PortfolioItemDB 
        {
            get
            {
                if (portfolioItemsDBR == null)
                    portfolioItemsDBR = new GenericDB<PortfolioItems>();

                return portfolioItemsDBR;
            }
        }
        public static GenericDB<PortfolioItems> portfolioItemsDBR = null;

        public static GenericDB<PriceListItems> PriceListItemsDB 
        {
            get
            {
                if (priceListItemsDBR == null)
                    priceListItemsDBR = new GenericDB<PriceListItems>();

                return priceListItemsDBR;
            }
        }
        public static GenericDB<PriceListItems> priceListItemsDBR = null;

        public static GenericDB<PriceLists> PriceListsDB 
        {
            get
            {
                if (priceListsDBR == null)
                    priceListsDBR = new GenericDB<PriceLists>();

                return priceListsDBR;
            }
        }
        public static GenericDB<PriceLists> priceListsDBR = null;

        /// <summary>
        /// Each product table holds one row type and builds nothing else, so reading ProductDB does
        /// not build ProductImagesDB or the other product tables.
        /// </summary>
        public static GenericDB<Product> ProductDB 
        {
            get
            {
                if (productDBR == null)
                    productDBR = new GenericDB<Product>();

                return productDBR;
            }
        }
        public static GenericDB<Product> productDBR = null;

        public static GenericDB<ProductCustomField> ProductCustomFieldDB
        {
            get
            {
                if (productCustomFieldDBR == null)
                    productCustomFieldDBR = new GenericDB<ProductCustomField>();

                return productCustomFieldDBR;
            }
        }
        public static GenericDB<ProductCustomField> productCustomFieldDBR = null;

        public static GenericDB<ProductCustomInfo> ProductCustomInfoDB
        {
            get
            {
                if (productCustomInfoDBR == null)
                    productCustomInfoDBR = new GenericDB<ProductCustomInfo>();

                return productCustomInfoDBR;
            }
        }
        public static GenericDB<ProductCustomInfo> productCustomInfoDBR = null;

        public static GenericDB<ProductCustomMap> ProductCustomMapDB 
        {
            get
            {
                if (productCustomMapDBR == null)
                    productCustomMapDBR = new GenericDB<ProductCustomMap>();

                return productCustomMapDBR;
            }
        }
        public static GenericDB<ProductCustomMap> productCustomMapDBR = null;

        public static GenericDB<ProductTypes> ProductTypesDB 
        {
            get
            {
                if (productTypesDBR == null)
                    productTypesDBR = new GenericDB<ProductTypes>();

                return productTypesDBR;
            }
        }
        public static GenericDB<ProductTypes> productTypesDBR = null;

        public static GenericDB<ProductImages> ProductImagesDB 
        {
            get
            {
                if (productImagesDBR == null)
                    productImagesDBR = new GenericDB<ProductImages>();

                return productImagesDBR;
            }
        }
        public static GenericDB<ProductImages> productImagesDBR = null;

        /// <summary>
        /// Setting routeDBR to null drops this object from the class. The next RouteDB read builds
        /// a new one, and the close step then skips the old one.
        /// </summary>
        public static GenericDB<Route> RouteDB 
        {
            get
            {
                if (routeDBR == null)
                    routeDBR = new GenericDB<Route>();

                return routeDBR;
            }
        }
        public static GenericDB<Route> routeDBR = null;



        /// <summary>
        /// Like clientDBR, clientOptionDBR has no test in CloseMasterDatatablesMain. Both
        /// initialization methods build this object, but the close method makes no Close call on
        /// it.
        /// </summary>
        public static GenericDB<ClientOption> ClientOptionDB 
        {
            get
            {
                if (clientOptionDBR == null)
                    clientOptionDBR = new GenericDB<ClientOption>();

                return clientOptionDBR;
            }
        }
        public static GenericDB<ClientOption> clientOptionDBR = null;

        /// <summary>
        /// This is the second NonIdDB table. CustomerPriceListRestrictionsDB uses the same table
        /// class with a different row type.
        /// </summary>
        public static NonIdDB<SalesCallPriceListRestrictions> SalesCallPriceListRestrictionsDB 
        {
            get
            {
                if (salesCallPriceListRestrictionsDBR == null)
                    salesCallPriceListRestrictionsDBR = new NonIdDB<SalesCallPriceListRestrictions>();

                return salesCallPriceListRestrictionsDBR;
            }
        }
        public static NonIdDB<SalesCallPriceListRestrictions> salesCallPriceListRestrictionsDBR = null;

        public static GenericDB<SalesCalls> SalesCallsDB 
        {
            get
            {
                if (salesCallsDBR == null)
                    salesCallsDBR = new GenericDB<SalesCalls>();

                return salesCallsDBR;
            }
        }
        public static GenericDB<SalesCalls> salesCallsDBR = null;

        /// <summary>
        /// CreditMemo and CreditMemoLineItem come right after SalesCallsDB in the SetNames list but
        /// near the end of the CreateIfNotExist list. So after a throw partway through, different
        /// tables are done in each method.
        /// </summary>
        public static GenericDB<CreditMemo> CreditMemoDB
        {
            get
            {
                if (creditMemoDBR == null)
                    creditMemoDBR = new GenericDB<CreditMemo>();

                return creditMemoDBR;
            }
        }
        public static GenericDB<CreditMemo> creditMemoDBR = null;

        public static GenericDB<CreditMemoLineItem> CreditMemoLineItemDB
        {
            get
            {
                if (creditMemoLineItemDBR == null)
                    creditMemoLineItemDBR = new GenericDB<CreditMemoLineItem>();

                return creditMemoLineItemDBR;
            }
        }
        public static GenericDB<CreditMemoLineItem> creditMemoLineItemDBR = null;

        /// <summary>
        /// The local sales order tables have fields separate from salesOrderDBR and
        /// salesOrderItemDBR, so each pair is built and closed on its own.
        /// </summary>
        public static GenericDB<SalesOrderLocal> SalesOrderLocalDB
        {
            get
            {
                if (salesOrderLocalDBR == null)
                    salesOrderLocalDBR = new GenericDB<SalesOrderLocal>();

                return salesOrderLocalDBR;
            }
        }
        public static GenericDB<SalesOrderLocal> salesOrderLocalDBR = null;

        public static GenericDB<SalesOrderItemLocal> SalesOrderItemLocalDB
        {
            get
            {
                if (salesOrderItemLocalDBR == null)
                    salesOrderItemLocalDBR = new GenericDB<SalesOrderItemLocal>();

                return salesOrderItemLocalDBR;
            }
        }
        public static GenericDB<SalesOrderItemLocal> salesOrderItemLocalDBR = null;

        public static GenericDB<SalesOrder> SalesOrderDB 
        {
            get
            {
                if (salesOrderDBR == null)
                    salesOrderDBR = new GenericDB<SalesOrder>();

                return salesOrderDBR;
            }
        }
        public static GenericDB<SalesOrder> salesOrderDBR = null;

        public static GenericDB<SalesOrderItem> SalesOrderItemDB 
        {
            get
            {
                if (salesOrderItemDBR == null)
                    salesOrderItemDBR = new GenericDB<SalesOrderItem>();

                return salesOrderItemDBR;
            }
        }
        public static GenericDB<SalesOrderItem> salesOrderItemDBR = null;

        /// <summary>
        /// Neither SetNames nor CreateIfNotExist in the other part reads this property.
        /// salesOrderOptionDBR therefore stays null, and the close check skips it, until some other
        /// code reads SalesOrderOptionDB.
        /// </summary>
        public static NonIdDB<SalesOrderOption> SalesOrderOptionDB 
        {
            get
            {
                if (salesOrderOptionDBR == null)
                    salesOrderOptionDBR = new NonIdDB<SalesOrderOption>();

                return salesOrderOptionDBR;
            }
        }
        public static NonIdDB<SalesOrderOption> salesOrderOptionDBR = null;

        /// <summary>
        /// ScheduledCalls and ScheduledDriver are separate tables with separate fields, and they
        /// are listed side by side only in the close step.
        /// </summary>
        public static GenericDB<ScheduledCalls> ScheduledCallsDB 
        {
            get
            {
                if (scheduledCallsDBR == null)
                    scheduledCallsDBR = new GenericDB<ScheduledCalls>();

                return scheduledCallsDBR;
            }
        }
        public static GenericDB<ScheduledCalls> scheduledCallsDBR = null;

        public static GenericDB<ScheduledDriver> ScheduledDriverDB 
        {
            get
            {
                if (scheduledDriverDBR == null)
                    scheduledDriverDBR = new GenericDB<ScheduledDriver>();

                return scheduledDriverDBR;
            }
        }
        public static GenericDB<ScheduledDriver> scheduledDriverDBR = null;

        public static GenericDB<ShippingDays> ShippingDaysDB 
        {
            get
            {
                if (shippingDaysDBR == null)
                    shippingDaysDBR = new GenericDB<ShippingDays>();

                return shippingDaysDBR;
            }
        }
        public static GenericDB<ShippingDays> shippingDaysDBR = null;

        public static GenericDB<ShipMethods> ShipMethodsDB 
        {
            get
            {
                if (shipMethodsDBR == null)
                    shipMethodsDBR = new GenericDB<ShipMethods>();

                return shipMethodsDBR;
            }
        }
        public static GenericDB<ShipMethods> shipMethodsDBR = null;





        /// <summary>
        /// StopDB and InvoiceStopDB are separate tables with separate fields.
        /// </summary>
        public static GenericDB<Stop> StopDB 
        {
            get
            {
                if (stopDBR == null)
                    stopDBR = new GenericDB<Stop>();

                return stopDBR;
            }
        }
        public static GenericDB<Stop> stopDBR = null;

        /// <summary>
        /// The catalog tables are declared, named, created and closed in different orders.
        /// Declaration order has no effect, and each list reads its own order.
        /// </summary>
        public static GenericDB<ProductCatalog> ProductCatalogDB 
        {
            get
            {
                if (productCatalogDBR == null)
                    productCatalogDBR = new GenericDB<ProductCatalog>();

                return productCatalogDBR;
            }
        }
        public static GenericDB<ProductCatalog> productCatalogDBR = null;

        public static GenericDB<CatalogField> CatalogFieldDB
        {
            get
            {
                if (catalogFieldDBR == null)
                    catalogFieldDBR = new GenericDB<CatalogField>();

                return catalogFieldDBR;
            }
        }
        public static GenericDB<CatalogField> catalogFieldDBR = null;

        public static GenericDB<CatalogPackage> CatalogPackageDB
        {
            get
            {
                if (catalogPackageDBR == null)
                    catalogPackageDBR = new GenericDB<CatalogPackage>();

                return catalogPackageDBR;
            }
        }
        public static GenericDB<CatalogPackage> catalogPackageDBR = null;

        public static GenericDB<CatalogPrice> CatalogPriceDB
        {
            get
            {
                if (catalogPriceDBR == null)
                    catalogPriceDBR = new GenericDB<CatalogPrice>();

                return catalogPriceDBR;
            }
        }
        public static GenericDB<CatalogPrice> catalogPriceDBR = null;

        public static GenericDB<Catalog> CatalogDB 
        {
            get
            {
                if (catalogDBR == null)
                    catalogDBR = new GenericDB<Catalog>();

                return catalogDBR;
            }
        }
        public static GenericDB<Catalog> catalogDBR = null;



        /// <summary>
        /// SalesOrderDocument is built independently of SalesOrderDB, so neither property builds
        /// the other.
        /// </summary>
        public static GenericDB<SalesOrderDocument> SalesOrderDocumentDB 
        {
            get
            {
                if (salesOrderDocumentDBR == null)
                    salesOrderDocumentDBR = new GenericDB<SalesOrderDocument>();

                return salesOrderDocumentDBR;
            }
        }
        public static GenericDB<SalesOrderDocument> salesOrderDocumentDBR = null;


        public static GenericDB<Territory> TerritoryDB 
        {
            get
            {
                if (territoryDBR == null)
                    territoryDBR = new GenericDB<Territory>();

                return territoryDBR;
            }
        }
        public static GenericDB<Territory> territoryDBR = null;

        /// <summary>
        /// This is a NonIdDB whose property name, User_RolesDB, does not match its field name,
        /// userRolesDBR. The close check uses the field name.
        /// </summary>
        public static NonIdDB<User_Roles> User_RolesDB 
        {
            get
            {
                if (userRolesDBR == null)
                    userRolesDBR = new NonIdDB<User_Roles>();

                return userRolesDBR;
            }
        }
        public static NonIdDB<User_Roles> userRolesDBR = null;

        /// <summary>
        /// UsersDB and User_RolesDB use different table classes, GenericDB and NonIdDB, even though
        /// their row types are related by name.
        /// </summary>
        public static GenericDB<Users> UsersDB 
        {
            get
            {
                if (usersDBR == null)
                    usersDBR = new GenericDB<Users>();

                return usersDBR;
            }
        }
        public static GenericDB<Users> usersDBR = null;

        public static GenericDB<Warehouse> WarehouseDB 
        {
            get
            {
                if (warehouseDBR == null)
                    warehouseDBR = new GenericDB<Warehouse>();

                return warehouseDBR;
            }
        }
        public static GenericDB<Warehouse> warehouseDBR = null;

        /// <summary>
        /// Only the close step in the other part touches this table, and it tests versionDBR first.
        /// This object is therefore built only if some other code reads VersionDB. It is a separate
        /// table from AppVersionDB below.
        /// </summary>
        public static GenericDB<Version> VersionDB
        {
            get
            {
                if (versionDBR == null)
                    versionDBR = new GenericDB<Version>();

                return versionDBR;
            }
        }
        public static GenericDB<Version> versionDBR = null; 
        
        /// <summary>
        /// Both initialization methods name and create this table, while the close step calls Close
        /// on appVersionDBR directly.
        /// </summary>
        public static GenericDB<AppVersion> AppVersionDB
        {
            get
            {
                if (appVersionDBR == null)
                    appVersionDBR = new GenericDB<AppVersion>();

                return appVersionDBR;
            }
        }
        public static GenericDB<AppVersion> appVersionDBR = null;

        /// <summary>
        /// The three master custom tables are closed by different paths: MasterCustomDB through its
        /// property, and the grid and button tables through their fields.
        /// </summary>
        public static GenericDB<MasterCustom> MasterCustomDB
        {
            get
            {
                if (masterCustomDBR == null)
                    masterCustomDBR = new GenericDB<MasterCustom>();

                return masterCustomDBR;
            }
        }
        public static GenericDB<MasterCustom> masterCustomDBR = null;

        public static GenericDB<MasterGridCustom> MasterGridCustomDB
        {
            get
            {
                if (masterGridCustomDBR == null)
                    masterGridCustomDBR = new GenericDB<MasterGridCustom>();

                return masterGridCustomDBR;
            }
        }
        public static GenericDB<MasterGridCustom> masterGridCustomDBR = null;

        public static GenericDB<MasterButtonCustom> MasterButtonCustomDB
        {
            get
            {
                if (masterButtonCustomDBR == null)
                    masterButtonCustomDBR = new GenericDB<MasterButtonCustom>();

                return masterButtonCustomDBR;
            }
        }
        public static GenericDB<MasterButtonCustom> masterButtonCustomDBR = null;

        /// <summary>
        /// EmailSetup is named and created by both initialization methods and closed through
        /// emailSetupDBR directly.
        /// </summary>
        public static GenericDB<EmailSetup> EmailSetupDB
        {
            get
            {
                if (emailSetupDBR == null)
                    emailSetupDBR = new GenericDB<EmailSetup>();

                return emailSetupDBR;
            }
        }
        public static GenericDB<EmailSetup> emailSetupDBR = null;

        /// <summary>
        /// The backing field is apppErrorLogsDBR. CloseMasterDatatablesMain has no test on it, so
        /// both initialization methods build this object but the close method makes no Close call
        /// on it.
        /// </summary>
        public static GenericDB<AppErrorLogs> AppErrorLogsDB
        {
            get
            {
                if (apppErrorLogsDBR == null)
                    apppErrorLogsDBR = new GenericDB<AppErrorLogs>();

                return apppErrorLogsDBR;
            }
        }
        public static GenericDB<AppErrorLogs> apppErrorLogsDBR = null;

    }
}
