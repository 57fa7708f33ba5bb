/*
 * Holds small result shapes for summary queries: invoice totals, asset transactions and a
 * three-column id row. The first two types set every property to empty or zero in their
 * constructors. ResetTableCol has no constructor, so its three strings start as null.
 */
namespace GalreNix
{
    public class invoiceSelectSumTotal
    {
        public invoiceSelectSumTotal()
        {
            InvoiceNumber = "";
            InvoiceType = 0;
            AccountNumber = "";
            Name = "";
            Total = 0.0;
            Status = 0;
        }
        public string InvoiceNumber { set; get; }
        public int InvoiceType { set; get; }
        public string AccountNumber { set; get; }
        public string Name { set; get; }
        public double Total { set; get; }
        public int Status { set; get; }
    }

    public class assetSelectSumTotal
    {
        public assetSelectSumTotal()
        {
            TransactionNumber = "";
            AccountNumber = "";
            Name = "";
        }
        public string TransactionNumber { set; get; }
        public string AccountNumber { set; get; }
        public string Name { set; get; }
    }

    public class ResetTableCol
    {
        public string Col1Id { set; get; }
        public string Col2Id { set; get; }
        public string Col3Id { set; get; }
    }
}
