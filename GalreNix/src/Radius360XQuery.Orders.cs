using System.Collections.Generic;
using System.Text;

namespace GalreNix
{
    /// <summary>
    /// Piece of Radius360XQuery: the rep's stops (a sales call and its customer), and the products
    /// a new order lists for one of them.
    /// </summary>
    public partial class Radius360XQuery
    {
        /// <summary>
        /// The sales calls of the signed-in rep's territory that are not deleted, with the
        /// customer's name, numbers and ship-to address, by customer name; only the customer's
        /// calls when sCustomerId is given.
        /// </summary>
        public List<salesCallsQueriedStops> GetSalesCallsQueriedStops(string sCustomerId = null)
        {
            string salesCalls = MainDefinitions.SalesCallsDB.m_sTableName;
            string customer = MainDefinitions.CustomerDB.m_sTableName;
            string address = MainDefinitions.AddressDB.m_sTableName;
            List<object> args = new List<object> { Radius360XGlobal.GetTerryToryId() };

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT " + salesCalls + ".Id As SalesCallId, " + salesCalls + ".TerritoryId, " + salesCalls + ".Updated, ");
            stringBuilder.Append(customer + ".Id As CustomerId, " + customer + ".Name, " + customer + ".Phone, " + customer + ".AccountNumber, ");
            stringBuilder.Append(customer + ".TaxCodeId, " + customer + ".BillToCustomerId, " + customer + ".BillToAddressee, " + customer + ".ShipToAddressee, ");
            stringBuilder.Append(customer + ".ShipToAddressId, " + customer + ".BillToAddressId, ");
            stringBuilder.Append(address + ".MainAddress, " + address + ".City, " + address + ".State, " + address + ".PostalCode, ");
            stringBuilder.Append(address + ".Latitude, " + address + ".Longitude ");
            stringBuilder.Append(" FROM " + salesCalls);
            stringBuilder.Append(" JOIN " + customer + " ON " + customer + ".Id = " + salesCalls + ".CustomerId" + IsDeleted0Col("And", customer));
            stringBuilder.Append(" LEFT JOIN " + address + " ON " + address + ".Id = " + customer + ".ShipToAddressId");
            stringBuilder.Append(" WHERE " + salesCalls + ".TerritoryId = ?" + IsDeleted0Col("And", salesCalls));
            if (!string.IsNullOrEmpty(sCustomerId))
            {
                stringBuilder.Append(" And " + customer + ".Id = ?");
                args.Add(sCustomerId);
            }
            stringBuilder.Append(" ORDER BY " + customer + ".Name");

            return MainDefinitions.SalesCallsDB.ExecuteCommand<salesCallsQueriedStops>(stringBuilder.ToString(), args.ToArray());
        }

        /// <summary>
        /// The products of an order: with bOrderGuide, the order guide rows of the sales call
        /// (each with its package); otherwise every product that the customer's price list or the
        /// customer's own prices name, in its inventory package. Deleted rows are left out; by
        /// SKU.
        /// </summary>
        public List<orderGuideItemsSelector> GetOrderProducts(salesCallsQueriedStops stop, string sPriceListId, bool bOrderGuide)
        {
            string product = MainDefinitions.ProductDB.m_sTableName;
            string guide = MainLib.OrderGuideItemsDB.m_sTableName;
            List<object> args = new List<object> { stop.SalesCallId ?? "", stop.CustomerId ?? "" };

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT ? As SalesCallId, ? As CustomerId, " + product + ".Id As ProductId, ");
            stringBuilder.Append(product + ".Sku, " + product + ".Name As ProductName, " + product + ".Description, ");
            stringBuilder.Append(product + ".ManufacturerPartNumber, " + product + ".PrefVendorRefFullName, " + product + ".InventoryPackageId, ");
            stringBuilder.Append(product + ".ProductTypeId, " + product + ".SalesTaxCodeRefFullName, ");
            if (bOrderGuide)
            {
                stringBuilder.Append(guide + ".Id As OriginalOrderGuideId, " + guide + ".PackageId, " + guide + ".Inventory, ");
                stringBuilder.Append(guide + ".ReorderLevel, " + guide + ".ReorderQuantity, " + guide + ".ClientData, " + guide + ".Updated");
                stringBuilder.Append(" FROM " + guide + " JOIN " + product + " ON " + product + ".Id = " + guide + ".ProductId" + IsDeleted0Col("And", product));
                stringBuilder.Append(" WHERE " + guide + ".SalesCallId = ?" + IsDeleted0Col("And", guide));
                args.Add(stop.SalesCallId ?? "");
            }
            else
            {
                stringBuilder.Append(product + ".InventoryPackageId As PackageId, " + product + ".Updated");
                stringBuilder.Append(" FROM " + product + " WHERE " + product + ".IsDeleted = 0");
                stringBuilder.Append(" And (" + product + ".Id IN (SELECT ProductId FROM " + MainDefinitions.PriceListItemsDB.m_sTableName + " WHERE PriceListId = ? And IsDeleted = 0)");
                stringBuilder.Append(" Or " + product + ".Id IN (SELECT ProductId FROM " + MainDefinitions.CustomerPriceListDB.m_sTableName + " WHERE CustomerId = ? And IsDeleted = 0))");
                args.Add(sPriceListId ?? "");
                args.Add(stop.CustomerId ?? "");
            }
            stringBuilder.Append(" ORDER BY " + product + ".Sku");

            return MainDefinitions.ProductDB.ExecuteCommand<orderGuideItemsSelector>(stringBuilder.ToString(), args.ToArray());
        }

        /// <summary>
        /// The order guide of a sales call: its rows that are not deleted, with the product's SKU,
        /// name and description and the package's name, by SKU.
        /// </summary>
        public List<OrderGuide> GetOrderGuide(string sSalesCallId)
        {
            string product = MainDefinitions.ProductDB.m_sTableName;
            string guide = MainLib.OrderGuideItemsDB.m_sTableName;
            string packages = MainDefinitions.PackagesDB.m_sTableName;
            string sSql = "SELECT " + guide + ".Id, " + guide + ".SalesCallId, " + guide + ".PackageId, " + guide + ".Updated, "
                + product + ".Id As Product_ID, " + product + ".Sku As Sku_Product, " + product + ".Name As Product_Name, "
                + product + ".Description As Product_Discription, " + product + ".PrefVendorRefFullName, " + packages + ".Name As Package"
                + " FROM " + guide + " JOIN " + product + " ON " + product + ".Id = " + guide + ".ProductId" + IsDeleted0Col("And", product)
                + " LEFT JOIN " + packages + " ON " + packages + ".Id = " + guide + ".PackageId"
                + " WHERE " + guide + ".SalesCallId = ?" + IsDeleted0Col("And", guide) + " ORDER BY " + product + ".Sku";
            return MainLib.OrderGuideItemsDB.ExecuteCommand<OrderGuide>(sSql, sSalesCallId ?? "");
        }

        /// <summary>
        /// The products that are not deleted and not in the sales call's order guide, by SKU.
        /// </summary>
        public List<PrductNotInOrderGuide> GetPrductNotInOrderGuide(string sSalesCallId)
        {
            string product = MainDefinitions.ProductDB.m_sTableName;
            string sSql = "SELECT Id As Product_ID, Sku As Sku_Product, Name As Product_Name, Description, InventoryPackageId As InventoryPackageID"
                + " FROM " + product + " WHERE IsDeleted = 0 And Id NOT IN (SELECT ProductId FROM " + MainLib.OrderGuideItemsDB.m_sTableName
                + " WHERE SalesCallId = ? And IsDeleted = 0) ORDER BY Sku";
            return MainDefinitions.ProductDB.ExecuteCommand<PrductNotInOrderGuide>(sSql, sSalesCallId ?? "");
        }
    }
}
