/*
 * Holds one invoice-item row together with its stop's status as a flat GenericItem, with no
 * registered fields or Set/Get overrides. The constructor sets each property it names to empty or
 * zero.
 */
namespace GalreNix
{
    public class invoiceItemsStopStatusRow : GenericItem
    {
        public invoiceItemsStopStatusRow() : base()
        {

            this.StopId               = "";              

            this.BillToCustomerId     = "";               
            this.RadiusInvoiceNumber  = "";               
            this.InvoiceType          = 0;                
            this.Status               = 0;                
            this.CurrentBalance       = 0.0;             
            // Editted starts at 0. This row has it, while invoiceItemCustTermsRow does not.
            this.Editted              = 0;               
            this.ProductId            = "";              
            this.PackageId            = "";               
            this.Quantity             = 0.0;             
            this.Price                = 0.0;              
            this.PriceCode            = 0;             
            this.InventoryCode        = 0;             
            this.discountCode         = 0;              
            this.discountValue        = 0.0;             
            this.ReferenceItemId      = "";              
            this.LineNumber           = 0;                 

            // OGInvoiceItemsDBId, StopDBStatus and IosType are set after the main invoice-line
            // block but get the same empty or zero defaults.
            this.OGInvoiceItemsDBId   = "";
            this.StopDBStatus         = 0;
            this.IosType              = 0;
        }
        public string StopId { set; get; }              

        public string BillToCustomerId { set; get; }    
        public string RadiusInvoiceNumber { set; get; } 
        public int    InvoiceType { set; get; }         
        public int    Status { set; get; }              
        public double CurrentBalance { set; get; }      
        public int    Editted { set; get; }             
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
        /// <summary>
        /// Updated is the one property the constructor does not set, so unlike the other strings it
        /// starts as null.
        /// </summary>
        public string Updated { set; get; }             

        public string OGInvoiceItemsDBId   { set; get; }
        /// <summary>
        /// StopDBStatus is separate from Status. Both start at 0, and nothing here ties them
        /// together.
        /// </summary>
        public int    StopDBStatus         { set; get; }
        public int    IosType              { set; get; }
    }
}
