using System.Collections.Generic;
using System.Linq;

namespace GalreNix
{
    /// <summary>
    /// Piece of Radius360XQuery: the carts kept on the device and not yet submitted, and the
    /// custom information of a product that the cart and product screens show and filter by.
    /// </summary>
    public partial class Radius360XQuery
    {
        /// <summary>
        /// The unsent orders (UnsentSalesOrderLocal) that are not deleted, with the customer's name
        /// and account number and the cart's total, by customer name.
        /// </summary>
        public List<OrderHistory> GetUnsentOrders()
        {
            string unsent = MainLib.UnsentSalesOrderLocalDB.m_sTableName;
            string customer = MainDefinitions.CustomerDB.m_sTableName;
            string sSql = "SELECT " + unsent + ".Id As SalesOrder_Id, " + unsent + ".CustomerId As Customer_ID, "
                + customer + ".Name As Customer_Name, " + customer + ".AccountNumber As Customer_AccountNumber, "
                + unsent + ".PONumber, " + unsent + ".ShipDate, " + unsent + ".TxnDate, " + unsent + ".Updated, "
                + "CAST(" + unsent + ".TotalAmount AS REAL) As TotalAmount"
                + " FROM " + unsent + " LEFT JOIN " + customer + " ON " + customer + ".Id = " + unsent + ".CustomerId"
                + " WHERE " + unsent + ".IsDeleted = 0 ORDER BY " + customer + ".Name";
            return MainLib.UnsentSalesOrderLocalDB.ExecuteCommand<OrderHistory>(sSql);
        }

        /// <summary>
        /// The product's custom information (ProductCustomMap's ProductCustom1InfoId to
        /// ProductCustom15InfoId), each with the name of its custom field.
        /// </summary>
        public IEnumerable<ProductCustomInfoModel> GetProductCustomInfo(string sProductId)
        {
            ProductCustomMap map = MainDefinitions.ProductCustomMapDB.GetItemsFromIdOfField("ProductId", sProductId ?? "").FirstOrDefault(m => m.IsDeleted == 0);
            if (map == null)
                yield break;
            for (int n = 1; n <= 15; n++)
            {
                ProductCustomInfo info = MainDefinitions.ProductCustomInfoDB.GetItem(typeof(ProductCustomMap).GetProperty("ProductCustom" + n + "InfoId").GetValue(map) as string ?? "");
                if (info == null || info.IsDeleted != 0)
                    continue;
                yield return new ProductCustomInfoModel
                {
                    ProductCustomFieldName = MainDefinitions.ProductCustomFieldDB.GetItem(info.ProductCustomFieldId ?? "")?.CustomName,
                    ProductCustomInfoName = info.Name
                };
            }
        }
    }
}
