using System;
using System.Collections.Generic;
using System.Text;

namespace GalreNix
{
    /// <summary>
    /// Piece of Radius360XQuery: the sales rep's order lists, the open sales orders
    /// (OpenSalesOrderViewModel) and the submitted orders (SubmittedOrderViewModel), and the lines
    /// of one order.
    /// </summary>
    public partial class Radius360XQuery
    {
        /// <summary>
        /// The open orders (Status Open, Primary or Promoted) dated (TxnDate) from sDate to eDate,
        /// newest first. searchText, when given, matches the order numbers, the PO number and the
        /// customer's name. With isCount every match is returned; otherwise take rows after the
        /// first skip.
        /// </summary>
        public List<OrderHistory> GetOpenSalesOrder(int skip, int take, string searchText, DateTime sDate, DateTime eDate, bool isCount)
        {
            string salesOrder = MainDefinitions.SalesOrderDB.m_sTableName;
            List<object> args = new List<object>
            {
                (int)SalesOrderStatus.Open, (int)SalesOrderStatus.Primary, (int)SalesOrderStatus.Promoted, sDate.Ticks, eDate.Ticks
            };
            StringBuilder where = new StringBuilder(salesOrder + ".Status In (?, ?, ?) And " + salesOrder + ".lTxnDate Between ? And ? ");
            if (!string.IsNullOrEmpty(searchText))
            {
                where.Append(" And (" + salesOrder + ".RadiusOrderNumber LIKE ? Or " + salesOrder + ".ClientOrderNumber LIKE ? ");
                where.Append(" Or " + salesOrder + ".PONumber LIKE ? Or " + MainDefinitions.CustomerDB.m_sTableName + ".Name LIKE ?) ");
                args.AddRange(new object[] { "%" + searchText + "%", "%" + searchText + "%", "%" + searchText + "%", "%" + searchText + "%" });
            }
            if (!isCount)
            {
                where.Append(" ORDER BY " + salesOrder + ".lTxnDate DESC LIMIT ? OFFSET ? ");
                args.Add(take);
                args.Add(skip);
            }
            return OrderHistoryList(where.ToString(), args.ToArray());
        }

        /// <summary>
        /// The orders that have reached the server (Editted = 0), whatever their status, newest
        /// first.
        /// </summary>
        public List<OrderHistory> GetSubmittedOrder()
        {
            string salesOrder = MainDefinitions.SalesOrderDB.m_sTableName;
            return OrderHistoryList(salesOrder + ".Editted = 0 ORDER BY " + salesOrder + ".lTxnDate DESC");
        }

        /// <summary>
        /// The orders that are not deleted and meet sWhere, each with its customer, the driver or
        /// ship method it goes with, the total of its lines and whether it was sent
        /// (Editted_Synced).
        /// </summary>
        List<OrderHistory> OrderHistoryList(string sWhere, params object[] args)
        {
            string salesOrder = MainDefinitions.SalesOrderDB.m_sTableName;
            string salesOrderItem = MainDefinitions.SalesOrderItemDB.m_sTableName;
            string customer = MainDefinitions.CustomerDB.m_sTableName;
            string driver = MainDefinitions.DriverDB.m_sTableName;
            string shipMethods = MainDefinitions.ShipMethodsDB.m_sTableName;

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT " + salesOrder + ".Id As SalesOrder_Id, ");
            stringBuilder.Append(salesOrder + ".CustomerId As Customer_ID, ");
            stringBuilder.Append(customer + ".Name As Customer_Name, ");
            stringBuilder.Append(customer + ".AccountNumber As Customer_AccountNumber, ");
            stringBuilder.Append(salesOrder + ".RadiusOrderNumber, " + salesOrder + ".ClientOrderNumber, " + salesOrder + ".PONumber, ");
            stringBuilder.Append(salesOrder + ".Status As OrderSatatus, ");
            stringBuilder.Append("IFNULL(" + driver + ".Name, " + shipMethods + ".Name) As ShipMethods, ");
            stringBuilder.Append(salesOrder + ".ShipDate, " + salesOrder + ".TxnDate, " + salesOrder + ".Updated, ");
            stringBuilder.Append("(SELECT IFNULL(SUM(Quantity * Price), 0) FROM " + salesOrderItem + " WHERE SalesOrderId = " + salesOrder + ".Id And IsDeleted = 0) As TotalAmount, ");
            stringBuilder.Append("Case " + salesOrder + ".Editted When 0 Then 'Yes' Else 'No' End As Editted_Synced ");
            stringBuilder.Append(" FROM " + salesOrder);
            stringBuilder.Append(" Left Join " + customer + " On " + customer + ".Id = " + salesOrder + ".CustomerId ");
            stringBuilder.Append(" Left Join " + driver + " On " + driver + ".Id = " + salesOrder + ".ShipMethodId ");
            stringBuilder.Append(" Left Join " + shipMethods + " On " + shipMethods + ".Id = " + salesOrder + ".ShipMethodId ");
            stringBuilder.Append(" WHERE " + salesOrder + ".IsDeleted = 0 And " + sWhere);

            return MainDefinitions.SalesOrderDB.ExecuteCommand<OrderHistory>(stringBuilder.ToString(), args);
        }

        /// <summary>
        /// The lines of the order salesOrderId that are not deleted, in line order, with the
        /// product, the warehouse it ships from, each line's amount and its back order.
        /// </summary>
        public List<Order> SubmittedOrderDetail(string salesOrderId)
        {
            string salesOrderItem = MainDefinitions.SalesOrderItemDB.m_sTableName;
            string product = MainDefinitions.ProductDB.m_sTableName;
            string warehouse = MainDefinitions.WarehouseDB.m_sTableName;

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT " + salesOrderItem + ".Id As SalesOrderItem_id, " + salesOrderItem + ".SalesOrderId As SalesOrder_Id, ");
            stringBuilder.Append(salesOrderItem + ".RadiusLineNumber, " + salesOrderItem + ".TxnDate, ");
            stringBuilder.Append(product + ".Id As Product_Id, " + product + ".Sku As Product_Sku, ");
            stringBuilder.Append(product + ".Name As Product_Name, " + product + ".Description As Product_Description, ");
            stringBuilder.Append(salesOrderItem + ".Quantity As SalesOrderItem_Quantity, " + salesOrderItem + ".SubmittedQuantity, ");
            stringBuilder.Append(salesOrderItem + ".Price As SalesOrderItem_Rate, " + salesOrderItem + ".Price, ");
            stringBuilder.Append(salesOrderItem + ".Quantity * " + salesOrderItem + ".Price As TotalPrice, ");
            stringBuilder.Append(salesOrderItem + ".PickedQuantity, " + salesOrderItem + ".BackOrderQty, " + salesOrderItem + ".BackQtyResposeNote, ");
            stringBuilder.Append("IFNULL(" + warehouse + ".Name, " + salesOrderItem + ".InventorySiteIdentifier) As InventorySiteRefFullName ");
            stringBuilder.Append(" FROM " + salesOrderItem);
            stringBuilder.Append(" Left Join " + product + " On " + product + ".Id = " + salesOrderItem + ".ProductId ");
            stringBuilder.Append(" Left Join " + warehouse + " On " + warehouse + ".Id = " + salesOrderItem + ".InventorySiteId ");
            stringBuilder.Append(" WHERE " + salesOrderItem + ".SalesOrderId = ? And " + salesOrderItem + ".IsDeleted = 0 ");
            stringBuilder.Append(" ORDER BY " + salesOrderItem + ".RadiusLineNumber ");

            return MainDefinitions.SalesOrderItemDB.ExecuteCommand<Order>(stringBuilder.ToString(), salesOrderId ?? "");
        }
    }
}
