/*
 * Combines invoice-item fields with stop, customer and terms fields in one flat GenericItem. The
 * constructor sets every string to empty and every number to zero, so each property has a value
 * before any column is copied in. Unlike RMRenewStats and Route, it registers no fields and
 * overrides no Set/Get methods. Compared with invoiceItemsStopStatusRow, it has InvoiceId and
 * IosTermsCode but no Editted, Updated, StopDBStatus or IosType.
 */
namespace GalreNix
{
    public class invoiceItemCustTermsRow : GenericItem
    {
        public invoiceItemCustTermsRow() : base()
        {

            this.StopId              = "";                

            this.BillToCustomerId    = "";                
            this.RadiusInvoiceNumber = "";                
            this.InvoiceType         = 0;                 
            this.Status              = 0;                 
            this.CurrentBalance      = 0.0;               
            this.OGInvoiceItemsDBId  = "";                
            this.InvoiceId           = "";               
            this.ProductId           = "";                
            this.PackageId           = "";                
            this.Quantity            = 0.0;               
            this.Price               = 0.0;               
            this.PriceCode           = 0;                 
            this.InventoryCode       = 0;                 
            // discountCode and discountValue keep their lower-case names here, as in the other
            // invoice-line rows.
            this.discountCode        = 0;                 
            this.discountValue       = 0.0;               
            this.ReferenceItemId     = "";                
            this.LineNumber          = 0;                 
            this.IosTermsCode        = 0;                 
        }
        public string StopId { set; get; }                

        public string BillToCustomerId { set; get; }      
        public string RadiusInvoiceNumber { set; get; }   
        public int    InvoiceType { set; get; }           
        public int    Status { set; get; }                
        public double CurrentBalance { set; get; }        
        public string OGInvoiceItemsDBId { set; get; }    
        public string InvoiceId { set; get; }             
        public string ProductId { set; get; }             
        public string PackageId { set; get; }             
        public double Quantity { set; get; }              
        public double Price { set; get; }                 
        public int    PriceCode { set; get; }             
        public int    InventoryCode { set; get; }         
        public int    discountCode { set; get; }          
        public double discountValue { set; get; }         
        public string ReferenceItemId { set; get; }       
        public int    LineNumber { set; get; }            
        public int    IosTermsCode { set; get; }          
    }
}
