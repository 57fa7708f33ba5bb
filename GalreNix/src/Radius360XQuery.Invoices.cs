using System.Collections.Generic;
using System.Text;

namespace GalreNix
{
    /// <summary>
    /// Piece of Radius360XQuery: the invoice lists of the sales rep (OpenInvoiceViewModel) and of
    /// the driver (InvoiceViewModel) and the lines of one invoice.
    /// </summary>
    public partial class Radius360XQuery
    {
        /// <summary>
        /// The invoices that are not deleted, newest first, with the bill-to customer's name and
        /// account number and the number and status of the sales order they were made from.
        /// searchText, when given, matches the invoice numbers, the customer's name and account
        /// number and the PO number. driverId, when given, keeps the invoices of that driver's
        /// stops. DocStatus tells whether documents of the invoice were uploaded. With isCount
        /// every match is returned (the caller counts them); otherwise take rows after the first
        /// skip.
        /// </summary>
        public List<Invoice> Invoices(int skip, int take, string searchText, bool isCount, string driverId = null)
        {
            string invoices = MainDefinitions.InvoicesDB.m_sTableName;
            string customer = MainDefinitions.CustomerDB.m_sTableName;
            string salesOrder = MainDefinitions.SalesOrderDB.m_sTableName;
            string invoiceImage = MainDefinitions.InvoiceImageDB.m_sTableName;
            List<object> args = new List<object>();

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT ");
            stringBuilder.Append(invoices + ".Id, ");
            stringBuilder.Append(invoices + ".BillToCustomerId As CustomerId, ");
            stringBuilder.Append(customer + ".Name As CustomerName, ");
            stringBuilder.Append(customer + ".AccountNumber As AccountNumber, ");
            stringBuilder.Append(invoices + ".RadiusInvoiceNumber, ");
            stringBuilder.Append(invoices + ".ClientInvoiceNumber, ");
            stringBuilder.Append(invoices + ".CurrentBalance As InvoicesCurrentBalance, ");
            stringBuilder.Append(invoices + ".TotalAmount, ");
            stringBuilder.Append(invoices + ".PONumber, ");
            stringBuilder.Append(invoices + ".TxnDate, ");
            stringBuilder.Append(invoices + ".ConfirmationDate, ");
            stringBuilder.Append(invoices + ".SalesOrderIdentifier, ");
            stringBuilder.Append(invoices + ".SalesTerritoryId, ");
            stringBuilder.Append(invoices + ".Editted, ");
            stringBuilder.Append(salesOrder + ".RadiusOrderNumber, ");
            stringBuilder.Append(salesOrder + ".ClientOrderNumber, ");
            stringBuilder.Append(salesOrder + ".Status As OrderStatus, ");
            stringBuilder.Append("(CASE WHEN EXISTS (SELECT 1 FROM " + invoiceImage + " WHERE " + invoiceImage + ".InvoiceId = " + invoices + ".Id And " + invoiceImage + ".IsDeleted = 0) THEN 'Uploaded' ELSE '' END) As DocStatus ");
            stringBuilder.Append(" FROM ");
            stringBuilder.Append(invoices);
            stringBuilder.Append(" Left Join " + customer + " On " + customer + ".Id = " + invoices + ".BillToCustomerId ");
            stringBuilder.Append(" Left Join " + salesOrder + " On " + salesOrder + ".Identifier = " + invoices + ".SalesOrderIdentifier ");
            stringBuilder.Append(" WHERE " + invoices + ".IsDeleted = 0 ");
            if (driverId != null)
            {
                stringBuilder.Append(" And " + invoices + ".StopId IN (SELECT Id FROM " + MainDefinitions.StopDB.m_sTableName + " WHERE DriverId = ?) ");
                args.Add(driverId);
            }
            if (!string.IsNullOrEmpty(searchText))
            {
                stringBuilder.Append(" And (" + invoices + ".RadiusInvoiceNumber LIKE ? ");
                stringBuilder.Append(" Or " + invoices + ".ClientInvoiceNumber LIKE ? ");
                stringBuilder.Append(" Or " + customer + ".Name LIKE ? ");
                stringBuilder.Append(" Or " + customer + ".AccountNumber LIKE ? ");
                stringBuilder.Append(" Or " + invoices + ".PONumber LIKE ?) ");
                string pattern = "%" + searchText + "%";
                for (int i = 0; i < 5; i++)
                {
                    args.Add(pattern);
                }
            }
            stringBuilder.Append(" ORDER BY " + invoices + ".lTxnDate DESC ");
            if (!isCount)
            {
                stringBuilder.Append(" LIMIT ? OFFSET ? ");
                args.Add(take);
                args.Add(skip);
            }

            return MainDefinitions.InvoicesDB.ExecuteCommand<Invoice>(stringBuilder.ToString(), args.ToArray());
        }

        /// <summary>
        /// The lines of the invoice invoiceId that are not deleted, in line order, with the
        /// product's name, SKU and description.
        /// </summary>
        public List<InvoiceItemDetail> GetAllInvoiceItem(string invoiceId)
        {
            string invoiceItems = MainDefinitions.InvoiceItemsDB.m_sTableName;
            string product = MainDefinitions.ProductDB.m_sTableName;

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT ");
            stringBuilder.Append(invoiceItems + ".Id, ");
            stringBuilder.Append(invoiceItems + ".ProductId, ");
            stringBuilder.Append(product + ".Name As ProductName, ");
            stringBuilder.Append(product + ".Sku, ");
            stringBuilder.Append(product + ".Description, ");
            stringBuilder.Append(invoiceItems + ".Price, ");
            stringBuilder.Append(invoiceItems + ".Quantity ");
            stringBuilder.Append(" FROM ");
            stringBuilder.Append(invoiceItems);
            stringBuilder.Append(" Left Join " + product + " On " + product + ".Id = " + invoiceItems + ".ProductId ");
            stringBuilder.Append(" WHERE " + invoiceItems + ".InvoiceId = ? ");
            stringBuilder.Append(" And " + invoiceItems + ".IsDeleted = 0 ");
            stringBuilder.Append(" ORDER BY " + invoiceItems + ".LineNumber ");

            return MainDefinitions.InvoiceItemsDB.ExecuteCommand<InvoiceItemDetail>(stringBuilder.ToString(), invoiceId);
        }
    }
}
