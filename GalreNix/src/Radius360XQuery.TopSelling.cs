/*
 * Builds raw SQL text from the table names that MainDefinitions holds and runs it through
 * ExecuteCommand on one of those table objects, returning the rows as a list. GetTopSelling and
 * GetTopSellingDetail read sales order lines joined to their orders and products. The two invoice
 * methods read invoice headers, and GetTopInvoiceItems also reads their lines. Every query skips
 * rows whose IsDeleted is not 0 on the line and header tables, but not on the product or customer
 * tables. The methods share no state and can be called in any order.
 */
using System.Collections.Generic;

namespace GalreNix
{
    /// <summary>
    /// Piece of Radius360XQuery: the rankings of the Top Selling screen, from the synced sales
    /// orders, and of the Top Invoices screen, from the synced invoices.
    /// </summary>
    public partial class Radius360XQuery
    {
        /// <summary>
        /// The products ordered (byCustomer: each customer's products), the most units first, with
        /// the units, their amount and average price, and the product's stock in all warehouses.
        /// </summary>
        public List<TopSelling> GetTopSelling(bool byCustomer)
        {
            string items = MainDefinitions.SalesOrderItemDB.m_sTableName;
            string orders = MainDefinitions.SalesOrderDB.m_sTableName;
            string product = MainDefinitions.ProductDB.m_sTableName;
            string customer = MainDefinitions.CustomerDB.m_sTableName;
            string stock = MainDefinitions.AccountInventoryDB.m_sTableName;
            // When byCustomer is true, the customer columns are added and rows are grouped by
            // customer and then product, giving one row per pair; otherwise there is one row per
            // product. The customer join is kept in both cases, so a line whose order has no
            // matching customer row is never counted. Average_Price is the weighted price: 2 units
            // at 3 plus 1 unit at 6 give 12 over 3 units, which is 4. The stock subqueries sum
            // every non-deleted stock row of the product, so in byCustomer mode each customer's
            // row repeats the same stock.
            string sql = "SELECT " + product + ".Id As Product_Id, " + product + ".Sku As Product_Sku, " + product + ".Name As Product_Name, "
                + product + ".Description As Product_Description, "
                + (byCustomer ? customer + ".Id As Customer_ID, " + customer + ".Name As Customer_Name, " + customer + ".AccountNumber As Customer_AccountNumber, " : "")
                + "SUM(" + items + ".Quantity) As SalesOrderItem_Quantity, SUM(" + items + ".Quantity * " + items + ".Price) As Total_Price, "
                + "SUM(" + items + ".Quantity * " + items + ".Price) / SUM(" + items + ".Quantity) As Average_Price, "
                + "(SELECT SUM(QtyOnHand) FROM " + stock + " WHERE ProductId = " + product + ".Id And IsDeleted = 0) As QtyOnHand, "
                + "(SELECT SUM(QtyOnOrder) FROM " + stock + " WHERE ProductId = " + product + ".Id And IsDeleted = 0) As QtyOnOrder, "
                + "(SELECT SUM(ReserveQty) FROM " + stock + " WHERE ProductId = " + product + ".Id And IsDeleted = 0) As ReserveQty"
                + " FROM " + items + " Join " + orders + " On " + orders + ".Id = " + items + ".SalesOrderId"
                + " Join " + product + " On " + product + ".Id = " + items + ".ProductId"
                + " Join " + customer + " On " + customer + ".Id = " + orders + ".CustomerId"
                + " WHERE " + items + ".IsDeleted = 0 And " + orders + ".IsDeleted = 0"
                + " GROUP BY " + (byCustomer ? customer + ".Id, " : "") + product + ".Id"
                + " ORDER BY SalesOrderItem_Quantity DESC, Total_Price DESC";
            // Ties on units go to the larger amount. No values are bound; only table names are
            // spliced into the text.
            return MainDefinitions.SalesOrderItemDB.ExecuteCommand<TopSelling>(sql);
        }

        /// <summary>
        /// The order lines of the customer's product, the newest first.
        /// </summary>
        public List<TopSelling> GetTopSellingDetail(string customerId, string productId)
        {
            string items = MainDefinitions.SalesOrderItemDB.m_sTableName;
            string orders = MainDefinitions.SalesOrderDB.m_sTableName;
            string product = MainDefinitions.ProductDB.m_sTableName;
            // Nothing is grouped, so each matching order line is its own row, and its Total_Price
            // is that line's quantity times price. Rows are sorted by the order's lTxnDate tick
            // column, not by its text date.
            string sql = "SELECT " + orders + ".Id As SalesOrder_Id, " + orders + ".CustomerId As Customer_ID, " + orders + ".RadiusOrderNumber, "
                + orders + ".ClientOrderNumber, " + orders + ".PONumber, " + product + ".Id As Product_Id, " + product + ".Sku As Product_Sku, "
                + product + ".Name As Product_Name, " + product + ".Description As Product_Description, " + items + ".Quantity As SalesOrderItem_Quantity, "
                + items + ".Price As SalesOrderItem_Rate, " + items + ".Quantity * " + items + ".Price As Total_Price"
                + " FROM " + items + " Join " + orders + " On " + orders + ".Id = " + items + ".SalesOrderId"
                + " Join " + product + " On " + product + ".Id = " + items + ".ProductId"
                + " WHERE " + items + ".IsDeleted = 0 And " + orders + ".IsDeleted = 0 And " + orders + ".CustomerId = ? And " + items + ".ProductId = ?"
                + " ORDER BY " + orders + ".lTxnDate DESC";
            // The arguments fill the two placeholders in order, customer first and then product.
            return MainDefinitions.SalesOrderItemDB.ExecuteCommand<TopSelling>(sql, customerId, productId);
        }

        /// <summary>
        /// The products invoiced (to the customer, when one is given), the largest amount first,
        /// with the units, the amount and the average price.
        /// </summary>
        public List<Invoice> GetTopInvoiceItems(string customerId)
        {
            string items = MainDefinitions.InvoiceItemsDB.m_sTableName;
            string invoices = MainDefinitions.InvoicesDB.m_sTableName;
            string product = MainDefinitions.ProductDB.m_sTableName;
            // The amount is the stored LineAmount, not quantity times price, and AveragePrice is
            // the summed amount over the summed units. Rows are grouped by product only, so with
            // no customer filter all customers' invoices for a product merge into one row.
            string sql = "SELECT " + product + ".Id As ProductId, " + product + ".Sku As ProductSku, " + product + ".Name As ProductName, "
                + product + ".Description As ProductDescription, SUM(" + items + ".Quantity) As InvoiceItemsQuantity, "
                + "SUM(" + items + ".LineAmount) As TotalAmount, SUM(" + items + ".LineAmount) / SUM(" + items + ".Quantity) As AveragePrice"
                + " FROM " + items + " Join " + invoices + " On " + invoices + ".Id = " + items + ".InvoiceId"
                + " Join " + product + " On " + product + ".Id = " + items + ".ProductId"
                + " WHERE " + items + ".IsDeleted = 0 And " + invoices + ".IsDeleted = 0 And (? IS NULL Or " + invoices + ".BillToCustomerId = ?)"
                + " GROUP BY " + product + ".Id ORDER BY TotalAmount DESC";
            // customerId is passed twice because it fills both placeholders; a null id makes the
            // first test true, so every customer's lines are returned.
            return MainDefinitions.InvoiceItemsDB.ExecuteCommand<Invoice>(sql, customerId, customerId);
        }

        /// <summary>
        /// The customers invoiced, the largest amount first, with the amount and the balance of
        /// their invoices.
        /// </summary>
        public List<Invoice> GetTopInvoiceCustomers()
        {
            string invoices = MainDefinitions.InvoicesDB.m_sTableName;
            string customer = MainDefinitions.CustomerDB.m_sTableName;
            // Invoice headers are summed for each bill-to customer, and invoices whose
            // BillToCustomerId matches no customer row drop out of the join.
            // InvoicesCurrentBalance is the sum of CurrentBalance, so two invoices with balances
            // of 100 and 50 show 150.
            string sql = "SELECT " + customer + ".Id As CustomerId, " + customer + ".Name As CustomerName, " + customer + ".AccountNumber, "
                + "SUM(" + invoices + ".TotalAmount) As TotalAmount, SUM(" + invoices + ".CurrentBalance) As InvoicesCurrentBalance"
                + " FROM " + invoices + " Join " + customer + " On " + customer + ".Id = " + invoices + ".BillToCustomerId"
                + " WHERE " + invoices + ".IsDeleted = 0 GROUP BY " + customer + ".Id ORDER BY TotalAmount DESC";
            return MainDefinitions.InvoicesDB.ExecuteCommand<Invoice>(sql);
        }
    }
}
