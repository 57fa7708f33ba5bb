/*
 * Combines collection fields with invoice and invoice-item fields in one flat GenericItem. It has
 * no registered fields and no Set/Get overrides. The constructor gives each property a default:
 * empty strings, zero numbers and false for IsInvoice. A row filled from only some of these
 * columns therefore still has no null strings.
 */
namespace GalreNix
{
    public class CollectionsRow : GenericItem
    {
        public CollectionsRow() : base()
        {

            this.StopId = "";
            this.CollectionTypeId = "";

            this.Notation = "";
            this.Amount = 0.0;

            // This has the same name as the property in CollectionDistributionRow. Here it starts
            // empty, and nothing in this class fills it.
            this.CollectionDistributionDBGUID = "";

            this.CollectionAmount = 0.0;
            this.RadiusInvoiceNumber = "";
            this.Updated = "";

            // invoice items
            this.BillToCustomerId        = "";
            this.InvoiceType             = 0;
            this.Status                  = 0;
            this.CurrentBalance          = 0.00;

            this.ProductId               = "";
            this.PackageId               = "";
            this.Quantity                = 0.0;
            this.Price                   = 0.0;
            this.PriceCode               = 0;
            this.InventoryCode           = 0;
            this.discountCode            = 0;
            this.discountValue           = 0.0;
            this.ReferenceItemId         = "";
            // IsInvoice defaults to false and stays false until a caller sets it.
            this.IsInvoice               = false;

        }
        public string StopId { set; get ; }
        public string CollectionTypeId { set; get ; }
        public string Notation { set; get; }
        public double Amount { set; get; }
        public string CollectionDistributionDBGUID { set; get; }
        public double CollectionAmount { set; get; }
        public string RadiusInvoiceNumber { set; get; }

        public string Updated { set; get; }


        public string BillToCustomerId        { set; get; }    
        public int    InvoiceType             { set; get; }    
        public int    Status                  { set; get; }    
        public double CurrentBalance          { set; get; }    

        public string ProductId               { set; get; }    
        public string PackageId               { set; get; }    
        public double Quantity                { set; get; }    
        public double Price                   { set; get; }    
        public int    PriceCode               { set; get; }    
        public int    InventoryCode           { set; get; }    
        /// <summary>
        /// discountCode and discountValue differ in case from the other properties. C# names are
        /// case-sensitive, so any reference to them must match this spelling.
        /// </summary>
        public int    discountCode            { set; get; }    
        public double discountValue           { set; get; }    
        public string ReferenceItemId         { set; get; }    
        public bool   IsInvoice               { set; get; }    

    }
}
