using System.Collections.Generic;
using System.Text;

namespace GalreNix
{
    /// <summary>
    /// Piece of Radius360XQuery: the credit memos (submitted and unsent), the lines of one memo,
    /// and the products a credit memo can take back, at the customer's prices.
    /// </summary>
    public partial class Radius360XQuery
    {
        /// <summary>
        /// The submitted credit memos that are not deleted, newest first.
        /// </summary>
        public List<CreditMemoProduct> GetSubmittedCreditMemoList()
        {
            return CreditMemoList(" <> ?");
        }

        /// <summary>
        /// The credit memos saved but not submitted yet (Working), newest first.
        /// </summary>
        public List<CreditMemoProduct> GetUnsentCreditMemoList()
        {
            return CreditMemoList(" = ?");
        }

        /// <summary>
        /// The memos whose Status compares to Working as sStatusTest says, with the customer's name
        /// and account number, the ship method, and the SyncStatus: Pending until the memo has
        /// been sent (Editted = 1), then Sent.
        /// </summary>
        List<CreditMemoProduct> CreditMemoList(string sStatusTest)
        {
            string creditMemo = MainDefinitions.CreditMemoDB.m_sTableName;
            string customer = MainDefinitions.CustomerDB.m_sTableName;
            string shipMethods = MainDefinitions.ShipMethodsDB.m_sTableName;

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT ");
            stringBuilder.Append(creditMemo + ".Id As CreditMemoId, ");
            stringBuilder.Append(creditMemo + ".CustomerId, ");
            stringBuilder.Append(customer + ".Name As CustomerName, ");
            stringBuilder.Append(customer + ".AccountNumber, ");
            stringBuilder.Append(creditMemo + ".RadiusMemoNumber, ");
            stringBuilder.Append(creditMemo + ".ClientMemoNumber, ");
            stringBuilder.Append(creditMemo + ".PONumber, ");
            stringBuilder.Append(creditMemo + ".TxnDate, ");
            stringBuilder.Append(creditMemo + ".TotalAmount, ");
            stringBuilder.Append(shipMethods + ".Name As ShipMethodName, ");
            stringBuilder.Append("CASE WHEN " + creditMemo + ".Editted = 1 THEN 'Pending' ELSE 'Sent' END As SyncStatus ");
            stringBuilder.Append(" FROM ");
            stringBuilder.Append(creditMemo);
            stringBuilder.Append(" Left Join " + customer + " On " + customer + ".Id = " + creditMemo + ".CustomerId ");
            stringBuilder.Append(" Left Join " + shipMethods + " On " + shipMethods + ".Id = " + creditMemo + ".ShipMethodId ");
            stringBuilder.Append(" WHERE " + creditMemo + ".IsDeleted = 0 ");
            stringBuilder.Append(" And " + creditMemo + ".Status" + sStatusTest);
            stringBuilder.Append(" ORDER BY " + creditMemo + ".lTxnDate DESC ");

            return MainDefinitions.CreditMemoDB.ExecuteCommand<CreditMemoProduct>(stringBuilder.ToString(), (int)SalesOrderBase.OrderStatus.Working);
        }

        /// <summary>
        /// The lines of the credit memo creditMemoId that are not deleted, with the product's SKU,
        /// name and description and the package's name.
        /// </summary>
        public List<CreditMemoProduct> GetSubmittedCreditMemoLineItemList(string creditMemoId)
        {
            string lineItem = MainDefinitions.CreditMemoLineItemDB.m_sTableName;
            string product = MainDefinitions.ProductDB.m_sTableName;
            string packages = MainDefinitions.PackagesDB.m_sTableName;

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT ");
            stringBuilder.Append(lineItem + ".Id As CreditMemoLineItemId, ");
            stringBuilder.Append(lineItem + ".CreditMemoId, ");
            stringBuilder.Append(lineItem + ".ProductId, ");
            stringBuilder.Append(product + ".Sku, ");
            stringBuilder.Append(product + ".Name As ProductName, ");
            stringBuilder.Append(product + ".Description, ");
            stringBuilder.Append(product + ".TaxStatus, ");
            stringBuilder.Append(lineItem + ".PackageId As InventoryPackageId, ");
            stringBuilder.Append(packages + ".Name As PackageName, ");
            stringBuilder.Append(lineItem + ".PriceListId, ");
            stringBuilder.Append(lineItem + ".ItemQuantity As Quantity, ");
            stringBuilder.Append(lineItem + ".Price, ");
            stringBuilder.Append(lineItem + ".ItemAmount As TotalPrice, ");
            stringBuilder.Append(lineItem + ".CreditMemoNotes ");
            stringBuilder.Append(" FROM ");
            stringBuilder.Append(lineItem);
            stringBuilder.Append(" Left Join " + product + " On " + product + ".Id = " + lineItem + ".ProductId ");
            stringBuilder.Append(" Left Join " + packages + " On " + packages + ".Id = " + lineItem + ".PackageId ");
            stringBuilder.Append(" WHERE " + lineItem + ".CreditMemoId = ? ");
            stringBuilder.Append(" And " + lineItem + ".IsDeleted = 0 ");
            stringBuilder.Append(" ORDER BY " + product + ".Name ");

            return MainDefinitions.CreditMemoLineItemDB.ExecuteCommand<CreditMemoProduct>(stringBuilder.ToString(), creditMemoId);
        }

        /// <summary>
        /// The products that are not deleted, one row a package of the price list priceListId,
        /// by name: at the customer's own price (CustomerPriceList) where there is one, else at the
        /// price list's. With bAllProducts the products the price list has no price for come too,
        /// at no price. The row's package is its InventoryPackageId.
        /// </summary>
        public List<ProductMod> GetCreditMemoProductList(string customerId, string priceListId, bool bAllProducts)
        {
            string product = MainDefinitions.ProductDB.m_sTableName;
            string priceListItems = MainDefinitions.PriceListItemsDB.m_sTableName;
            string packages = MainDefinitions.PackagesDB.m_sTableName;
            string customerPriceList = MainDefinitions.CustomerPriceListDB.m_sTableName;

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT ");
            stringBuilder.Append(product + ".Id, ");
            stringBuilder.Append(product + ".Sku, ");
            stringBuilder.Append(product + ".Name, ");
            stringBuilder.Append(product + ".Description, ");
            stringBuilder.Append(product + ".TaxStatus, ");
            stringBuilder.Append(priceListItems + ".Id As PriceListItemsId, ");
            stringBuilder.Append(priceListItems + ".PriceListId, ");
            stringBuilder.Append(priceListItems + ".PackageId As InventoryPackageId, ");
            stringBuilder.Append(packages + ".Name As Package, ");
            stringBuilder.Append("IFNULL(" + customerPriceList + ".Price, IFNULL(" + priceListItems + ".Price, 0)) As Price ");
            stringBuilder.Append(" FROM ");
            stringBuilder.Append(product);
            stringBuilder.Append(" Left Join " + priceListItems + " On " + priceListItems + ".ProductId = " + product + ".Id ");
            stringBuilder.Append(" And " + priceListItems + ".PriceListId = ? And " + priceListItems + ".IsDeleted = 0 ");
            stringBuilder.Append(" Left Join " + packages + " On " + packages + ".Id = " + priceListItems + ".PackageId ");
            stringBuilder.Append(" Left Join " + customerPriceList + " On " + customerPriceList + ".CustomerId = ? ");
            stringBuilder.Append(" And " + customerPriceList + ".ProductId = " + product + ".Id ");
            stringBuilder.Append(" And " + customerPriceList + ".PackageId = " + priceListItems + ".PackageId ");
            stringBuilder.Append(" And " + customerPriceList + ".IsDeleted = 0 ");
            stringBuilder.Append(" WHERE " + product + ".IsDeleted = 0 ");
            if (!bAllProducts)
            {
                stringBuilder.Append(" And " + priceListItems + ".Id Is Not Null ");
            }
            stringBuilder.Append(" ORDER BY " + product + ".Name, " + packages + ".Name ");

            return MainDefinitions.ProductDB.ExecuteCommand<ProductMod>(stringBuilder.ToString(), priceListId ?? "", customerId ?? "");
        }
    }
}
