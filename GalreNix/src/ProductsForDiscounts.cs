/*
 * Defines three plain data shapes for product and invoice-line query results: product fields,
 * invoice-item fields merged with product fields, and a product record with a package name. None
 * of them inherits GenericItem or registers fields. Each is only auto-properties, and its
 * constructor fills every string with empty and every number with zero. invoicesForDiscounts
 * repeats most of the product columns of productsForDiscounts but names the product key
 * ProductDBId rather than Id, so the two types do not match on that name.
 */
namespace GalreNix
{
    public class productsForDiscounts
    {
        public productsForDiscounts()
        {
            Updated              = "";            
            // Weight is a double set from the integer literal 0, which C# widens to 0.0.
            Weight               = 0;             
            TaxStatus            = 0;             
            InventoryPackageId   = "";            
            ProductTypeId        = "";            
            AdditionalInfo       = "";            
            Description          = "";            
            Name                 = "";            
            Sku                  = "";

            Id                    = "";           
            ProductTypesDBId      = "";
            Identifier            = "";           
            ProductTypesDBName    = "";
            IosType              = 0;  
        }
        public string Updated { set; get; }
        public double Weight { set; get; }
        public int TaxStatus { set; get; }
        public string InventoryPackageId { set; get; }
        public string ProductTypeId { set; get; }
        public string AdditionalInfo { set; get; }
        public string Description { set; get; }
        public string Name { set; get; }
        public string Sku { set; get; }


        public string Id { set; get; }                  // databse guid
        public string ProductTypesDBId { set; get; }
        public string Identifier { set; get; }          // the scan value
        public string ProductTypesDBName { get; set; }
        public int IosType { set; get; }
    }

    /// <summary>
    /// An invoice line merged with its product's fields. The first property group describes the
    /// line and the second repeats product columns.
    /// </summary>
    public class invoicesForDiscounts
    {
        public invoicesForDiscounts()
        {
            InvoiceId       = "";                
            // ProductId and PackageId start empty and Quantity and Price start at 0.0, so an
            // unfilled line gives 0.0 when Quantity is multiplied by Price.
            ProductId       = "";
            PackageId       = "";
            Quantity        = 0.0;
            Price           = 0.0;
            PriceCode       = 0;
            InventoryCode   = 0;
            discountCode    = 0 ;
            discountValue   = 0.0;
            ReferenceItemId = "";
            LineNumber      = 0;
            Editted = 0;
            OGInvoiceItemsDBId = "";
            OGInvoiceItemsDBUpdated = "";


            Weight = 0;
            TaxStatus = 0;
            InventoryPackageId = "";
            ProductTypeId = "";
            AdditionalInfo = "";
            Description = "";
            Name = "";
            Sku = "";
            // ProductDBId takes the place that Id has in productsForDiscounts. Both start empty.
            ProductDBId = "";
            Identifier = "";
            IosType = 0;
            ProductTypesDBName = "";
            ProductTypesDBId = "";
        }

        public string InvoiceId { set; get; }
        public string ProductId { set; get; }
        public string PackageId { set; get; }
        public double Quantity { set; get; }
        public double Price { set; get; }
        public int PriceCode { set; get; }
        public int InventoryCode { set; get; }
        public int discountCode { set; get; }
        public double discountValue { set; get; }
        public string ReferenceItemId { set; get; }
        public int LineNumber { set; get; }
        public int Editted { set; get; }
        public string OGInvoiceItemsDBId { set; get; }
        public string OGInvoiceItemsDBUpdated { set; get; }

        public double Weight { set; get; }
        public int TaxStatus { set; get; }
        public string InventoryPackageId { set; get; }
        public string ProductTypeId { set; get; }
        public string AdditionalInfo { set; get; }
        public string Description { set; get; }
        public string Name { set; get; }
        public string Sku { set; get; }
        public string ProductDBId { set; get; }
        public string Identifier { set; get; }
        public int IosType { set; get; }
        public string ProductTypesDBName { set; get; }
        public string ProductTypesDBId { set; get; }
    }

    /// <summary>
    /// A product record that has PackageName but none of the ProductTypesDB, Identifier or IosType
    /// fields found in productsForDiscounts.
    /// </summary>
    public class productsForAddProduct
    {
        public productsForAddProduct()
        {
            Id = "";
            Weight = 0;             
            TaxStatus = 0;          
            InventoryPackageId = "";
            ProductTypeId = "";     
            AdditionalInfo = "";    
            Description = "";       
            Name = "";              
            Sku = "";               
            Updated = "";           
            // PackageName starts empty like every other string here, so a missing package reads as
            // empty text rather than null.
            PackageName = "";       
        }

        public string Id { set; get; }
        public double Weight { set; get; }
        public int TaxStatus { set; get; }
        public string InventoryPackageId { set; get; }
        public string ProductTypeId { set; get; }
        public string AdditionalInfo { set; get; }
        public string Description { set; get; }
        public string Name { set; get; }
        public string Sku { set; get; }
        public string Updated { set; get; }
        public string PackageName { set; get; }
    }

}
