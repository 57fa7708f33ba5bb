// Part of GalreNix.Server, the stand-in for the company back end (Program.cs): the table names that
// the client's /API paths use.
using System.Text.RegularExpressions;

namespace GalreNix.Server
{
    /// <summary>
    /// The names the client uses for a table: the API name of the entity (m_sAPITableName, e.g.
    /// "Customers"), the local table name (m_sTableName, e.g. "Customer") and the sync-status name.
    /// Rows are kept under the local table name; the aliases below are listed only where a name
    /// differs from it. A name that is not listed is its own table.
    /// </summary>
    public static class TableNames
    {
        static readonly Dictionary<string, string> s_Aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            // API names ("Warehouse/AccountInventories" arrives as its last segment)
            ["AccountInventories"] = "AccountInventory",
            ["Addresses"] = "Address",
            ["Allocations"] = "Allocation",
            ["AppErrorLog"] = "AppErrorLogs",
            ["ApplicationFiles"] = "ApplicationFile",
            ["Catalogs"] = "Catalog",
            ["CatalogFields"] = "CatalogField",
            ["CatalogPrices"] = "CatalogPrice",
            ["Customers"] = "Customer",
            ["CustomerPriceLists"] = "CustomerPriceList",
            ["Invoice"] = "Invoices",
            ["InvoiceItem"] = "InvoiceItems",
            ["InvoiceImages"] = "InvoiceImage",
            ["InvoiceStops"] = "InvoiceStop",
            ["Products"] = "Product",
            ["ProductCatalogs"] = "ProductCatalog",
            ["SalesOrders"] = "SalesOrder",
            ["SalesOrderItems"] = "SalesOrderItem",
            ["SalesOrderLocals"] = "SalesOrderLocal",
            ["SalesOrderItemLocals"] = "SalesOrderItemLocal",
            ["SalesOrderDocuments"] = "SalesOrderDocument",
            ["SalesOrderOptions"] = "SalesOrderOption",
            ["StopDocuments"] = "StopDocument",
            ["WarehouseAllocations"] = "WarehouseAllocation",
            // sync-status names that are neither
            ["CatalogPackages"] = "CatalogPackage",
            ["CreditMemos"] = "CreditMemo",
            ["CreditMemoLineItems"] = "CreditMemoLineItem",
            ["CustomerCustomFields"] = "CustomerCustomField",
        };

        /// <summary>The client's tables whose API name is the table name.</summary>
        static readonly string[] s_Tables =
        {
            "AccountInventory", "Address", "Allocation", "AppConfig", "AppErrorLogs", "AppLayout", "AppVersion",
            "ApplicationFile", "ApplicationFileLocal", "Asset", "AssetCondition", "AssetDisposition",
            "AssetTransaction", "CashSale", "Catalog", "CatalogField", "CatalogPackage", "CatalogPrice", "Client",
            "ClientOption", "Collection", "CollectionDistribution", "CollectionTypes", "CreditMemo",
            "CreditMemoLineItem", "Customer", "CustomerAccountStatus", "CustomerCustomField", "CustomerCustomInfo",
            "CustomerCustomMap", "CustomerPriceList", "CustomerPriceListRestrictions", "CustomerTaxCodes",
            "CustomerTerms", "DeliveryOrder", "DeliveryOrderItem", "Driver", "EmailSetup", "InventoryCodes",
            "InvoiceImage", "InvoiceItems", "InvoiceStop", "Invoices", "LoaderDriverMap", "MasterButtonCustom",
            "MasterCustom", "MasterGridCustom", "OrderGuideItems", "OrderGuideItemsLocal", "OrderProcessingLog",
            "Packages", "PortfolioItems", "Portfolios", "PriceListItems", "PriceLists", "PriceOverride",
            "PricingModule", "Product", "ProductCatalog", "ProductCustomField", "ProductCustomInfo",
            "ProductCustomMap", "ProductImages", "ProductTypes", "ProductVendorUsers", "Radius360SyncStatus",
            "RMRenewStats", "Route", "RouteOrderAILog", "SOPickingOrderItemNotes", "SOPickingStatus",
            "SOPickingStatusMsg", "SalesCallPriceListRestrictions", "SalesCalls", "SalesOrder", "SalesOrderDocument",
            "SalesOrderItem", "SalesOrderItemLocal", "SalesOrderItemLocalMerged", "SalesOrderLocal",
            "SalesOrderOption", "ScheduledCalls", "ScheduledDriver", "ShipMethods", "ShippingDays", "Stop",
            "StopDocument", "Territory", "User_Roles", "Users", "VDPLog", "VDPReports", "VendorVDPReports",
            "Version", "Warehouse", "WarehouseAllocation",
        };

        static readonly Dictionary<string, string> s_Canonical =
            s_Tables.ToDictionary(t => t, t => t, StringComparer.OrdinalIgnoreCase);

        static readonly Regex s_ValidName = new Regex("^[A-Za-z][A-Za-z0-9_]*$");

        /// <summary>True when the name is one of the client's table, API or sync names.</summary>
        public static bool IsKnown(string sName)
        {
            return sName != null && (s_Aliases.ContainsKey(sName) || s_Canonical.ContainsKey(sName));
        }

        /// <summary>
        /// The table that holds the rows of an API, table or sync name; null for a name that can't be
        /// a table (it becomes a file name).
        /// </summary>
        public static string Resolve(string sName)
        {
            if (string.IsNullOrEmpty(sName))
            {
                return null;
            }
            if (s_Aliases.TryGetValue(sName, out string sTable) || s_Canonical.TryGetValue(sName, out sTable))
            {
                return sTable;
            }
            return s_ValidName.IsMatch(sName) ? sName : null;
        }
    }
}
