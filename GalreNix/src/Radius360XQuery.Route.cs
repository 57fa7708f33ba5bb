using System.Collections.Generic;
using System.Text;

namespace GalreNix
{
    /// <summary>
    /// Piece of Radius360XQuery: the driver's route. The delivery orders of a stop and their
    /// items (DeliveryOrderItemsWrapper, DeliveryOrderItemData), and the orders moved from one
    /// driver to another (TransferViewModel).
    /// </summary>
    public partial class Radius360XQuery
    {
        /// <summary>
        /// The delivery orders of the stop sStopGUID that are not deleted.
        /// </summary>
        public List<DeliveryOrder> SelectOrders(string sStopGUID)
        {
            string deliveryOrder = MainDefinitions.DeliveryOrderDB.m_sTableName;
            return MainDefinitions.DeliveryOrderDB.ExecuteCommand<DeliveryOrder>(
                "SELECT * FROM " + deliveryOrder + " WHERE StopID = ? And IsDeleted = 0;", sStopGUID);
        }

        /// <summary>
        /// The items of the delivery order sDeliveryOrderGUID that are not deleted.
        /// </summary>
        public List<orderItemSelectRow> SelectDeliveryOrderItemsStatement(string sDeliveryOrderGUID)
        {
            string deliveryOrderItem = MainDefinitions.DeliveryOrderItemDB.m_sTableName;
            return MainDefinitions.DeliveryOrderItemDB.ExecuteCommand<orderItemSelectRow>(
                "SELECT Id, DeliveryOrderID, ProductID, PackageID, Quantity, Editted, Updated FROM " + deliveryOrderItem
                + " WHERE DeliveryOrderID = ? And IsDeleted = 0;", sDeliveryOrderGUID);
        }

        /// <summary>
        /// The orders whose delivery was transferred: the device's copy (SalesOrderLocal) ships
        /// with another driver than the order itself. Each row names both drivers (ShipMethods,
        /// TrfShipMethods), the transfer's date (Updated) and whether it has reached the server
        /// (Editted_Synced), newest transfer first. searchText, when given, matches the order
        /// numbers, the PO number and the customer's name. With isCount every match is returned;
        /// otherwise take rows after the first skip.
        /// </summary>
        public List<OrderHistory> GetTrfOrder(int skip, int take, string searchText, bool isCount)
        {
            string salesOrderLocal = MainDefinitions.SalesOrderLocalDB.m_sTableName;
            string salesOrder = MainDefinitions.SalesOrderDB.m_sTableName;
            string customer = MainDefinitions.CustomerDB.m_sTableName;
            string driver = MainDefinitions.DriverDB.m_sTableName;
            List<object> args = new List<object>();

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT ");
            stringBuilder.Append(salesOrder + ".Id As SalesOrder_Id, ");
            stringBuilder.Append(salesOrder + ".CustomerId As Customer_ID, ");
            stringBuilder.Append(customer + ".Name As Customer_Name, ");
            stringBuilder.Append(customer + ".AccountNumber As Customer_AccountNumber, ");
            stringBuilder.Append(salesOrder + ".RadiusOrderNumber, ");
            stringBuilder.Append(salesOrder + ".ClientOrderNumber, ");
            stringBuilder.Append(salesOrder + ".PONumber, ");
            stringBuilder.Append(salesOrder + ".Status As OrderSatatus, ");
            stringBuilder.Append("FromDriver.Name As ShipMethods, ");
            stringBuilder.Append("ToDriver.Name As TrfShipMethods, ");
            stringBuilder.Append(salesOrderLocal + ".ShipDate, ");
            stringBuilder.Append(salesOrderLocal + ".TxnDate, ");
            stringBuilder.Append(salesOrderLocal + ".Updated, ");
            stringBuilder.Append(salesOrderLocal + ".TotalAmount, ");
            stringBuilder.Append("Case " + salesOrderLocal + ".Editted When 0 Then 'Yes' Else 'No' End As Editted_Synced ");
            stringBuilder.Append(" FROM " + salesOrderLocal);
            stringBuilder.Append(" Join " + salesOrder + " On " + salesOrder + ".Id = " + salesOrderLocal + ".OriginalSalesOrderId ");
            stringBuilder.Append(" Left Join " + customer + " On " + customer + ".Id = " + salesOrder + ".CustomerId ");
            stringBuilder.Append(" Left Join " + driver + " FromDriver On FromDriver.Id = " + salesOrder + ".ShipMethodId ");
            stringBuilder.Append(" Left Join " + driver + " ToDriver On ToDriver.Id = " + salesOrderLocal + ".ShipMethodId ");
            stringBuilder.Append(" WHERE " + salesOrderLocal + ".ShipMethodId <> " + salesOrder + ".ShipMethodId ");
            stringBuilder.Append(" And " + salesOrderLocal + ".IsDeleted = 0 ");
            if (!string.IsNullOrEmpty(searchText))
            {
                stringBuilder.Append(" And (" + salesOrder + ".RadiusOrderNumber LIKE ? ");
                stringBuilder.Append(" Or " + salesOrder + ".ClientOrderNumber LIKE ? ");
                stringBuilder.Append(" Or " + salesOrder + ".PONumber LIKE ? ");
                stringBuilder.Append(" Or " + customer + ".Name LIKE ?) ");
                string pattern = "%" + searchText + "%";
                for (int i = 0; i < 4; i++)
                {
                    args.Add(pattern);
                }
            }
            stringBuilder.Append(" ORDER BY " + salesOrderLocal + ".lUpdated DESC ");
            if (!isCount)
            {
                stringBuilder.Append(" LIMIT ? OFFSET ? ");
                args.Add(take);
                args.Add(skip);
            }

            return MainDefinitions.SalesOrderLocalDB.ExecuteCommand<OrderHistory>(stringBuilder.ToString(), args.ToArray());
        }

        /// <summary>
        /// The lines of the transferred order salesOrderId, in line order, with the product and
        /// each line's amount.
        /// </summary>
        public List<Order> GetTrfOrderDetail(string salesOrderId)
        {
            string salesOrderItem = MainDefinitions.SalesOrderItemDB.m_sTableName;
            string product = MainDefinitions.ProductDB.m_sTableName;

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT ");
            stringBuilder.Append(salesOrderItem + ".Id As SalesOrderItem_id, ");
            stringBuilder.Append(salesOrderItem + ".SalesOrderId As SalesOrder_Id, ");
            stringBuilder.Append(product + ".Sku As Product_Sku, ");
            stringBuilder.Append(product + ".Name As Product_Name, ");
            stringBuilder.Append(product + ".Description As Product_Description, ");
            stringBuilder.Append(salesOrderItem + ".Quantity As SalesOrderItem_Quantity, ");
            stringBuilder.Append(salesOrderItem + ".Price As SalesOrderItem_Rate, ");
            stringBuilder.Append(salesOrderItem + ".Quantity * " + salesOrderItem + ".Price As TotalPrice ");
            stringBuilder.Append(" FROM " + salesOrderItem);
            stringBuilder.Append(" Left Join " + product + " On " + product + ".Id = " + salesOrderItem + ".ProductId ");
            stringBuilder.Append(" WHERE " + salesOrderItem + ".SalesOrderId = ? ");
            stringBuilder.Append(" And " + salesOrderItem + ".IsDeleted = 0 ");
            stringBuilder.Append(" ORDER BY " + salesOrderItem + ".RadiusLineNumber ");

            return MainDefinitions.SalesOrderItemDB.ExecuteCommand<Order>(stringBuilder.ToString(), salesOrderId);
        }
    }
}
