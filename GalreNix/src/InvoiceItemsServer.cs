/*
 * A flat object with properties named as in InvoiceItems. The constructor sets each one to "" or
 * 0, so none start null. It does not derive from GenericItem, so it has no field list, no
 * name-based accessors and no primary key attribute. It also lacks discountCode, discountValue,
 * lTxnDate, Editted and lUpdated.
 */
namespace GalreNix
{
    public class InvoiceItemsServer
    {
        public InvoiceItemsServer()
        {
            Id = "";
            InvoiceId = "";
            InventorySiteId = "";
            InventorySiteIdentifier = "";
            InventorySiteRefFullName = "";
            ProductId = "";
            PackageId = "";
            Quantity = 0.0;
            SalesOrderQuantity = 0.0;
            Price = 0.0;
            LineAmount = 0.0;
            PriceCode = "";
            InventoryCode = 0;
            ReferenceItemId = "";
            TxnDate = "";
            LineNumber = 0;
            RadiusLineNumber = 0;
            Identifier = "";
            Updated = "";
            IsDeleted = 0;
        }
        /// <summary>
        /// Id is an ordinary string property here and stays "" until a caller assigns it.
        /// </summary>
        public string Id { get; set; }
        public string InvoiceId { get; set; }
        public string InventorySiteId { get; set; }
        public string InventorySiteIdentifier { get; set; }
        public string InventorySiteRefFullName { get; set; }
        public string ProductId { get; set; }
        public string PackageId { get; set; }
        public double Quantity { get; set; }
        public double SalesOrderQuantity { get; set; }
        public double Price { get; set; }
        public double LineAmount { get; set; }
        public string PriceCode { get; set; }
        public int InventoryCode { get; set; }
        public string ReferenceItemId { get; set; }
        /// <summary>
        /// TxnDate and Updated are kept only as strings; this type has no tick fields to convert
        /// them into.
        /// </summary>
        public string TxnDate { get; set; }
        public int LineNumber { get; set; }
        public int RadiusLineNumber { get; set; }
        public string Identifier { get; set; }
        public string Updated { get; set; }
        public int IsDeleted { get; set; }
    }
}
