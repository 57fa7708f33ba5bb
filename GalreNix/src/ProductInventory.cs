/*
 * Holds a product's identifying text, grouping labels, preferred vendor name and four stock
 * quantities, and registers no table or fields with the base class. CopyInventoryItem copies all
 * twelve of these properties from another instance.
 */
namespace GalreNix
{
    public class ProductInventory : GenericItem
    {
        /// <summary>
        /// QtyOnSalesOrder is not assigned here and starts at double's default of 0.
        /// </summary>
        public ProductInventory()
        {
            ProductId = "";
            ProductName = "";
            ProductDescription = "";
            SkuProduct = "";
            QtyOnHand = 0;
            AvailableQty = 0;
            ReserveQty = 0;
            AvailableQty = 0;
            ProductBrands = "";
            ProductGroups = "";
            ProductTypes = "";
            PrefVendorRefFullName = "";
        }

        public string ProductId { get; set; }
        public string ProductName { get; set; }
        public string ProductDescription { get; set; }
        public string SkuProduct { get; set; }
        public double QtyOnHand { get; set; }
        public double AvailableQty { get; set; }
        public string ProductBrands { get; set; }
        public string ProductGroups { get; set; }
        public string ProductTypes { get; set; }
        public string PrefVendorRefFullName { get; set; }
        public double QtyOnSalesOrder { get; set; }
        public double ReserveQty { get; set; }
        /// <summary>
        /// Copies each declared property one by one, including the four quantities; state held by
        /// the GenericItem base is not copied. A null inv throws NullReferenceException on the
        /// first read.
        /// </summary>
        public void CopyInventoryItem(ProductInventory inv)
        {
            ProductId = inv.ProductId;
            ProductName = inv.ProductName;
            ProductDescription = inv.ProductDescription;
            SkuProduct = inv.SkuProduct;
            QtyOnHand = inv.QtyOnHand;
            AvailableQty = inv.AvailableQty;
            ProductBrands = inv.ProductBrands;
            ProductGroups = inv.ProductGroups;
            ProductTypes = inv.ProductTypes;
            PrefVendorRefFullName = inv.PrefVendorRefFullName;
            QtyOnSalesOrder = inv.QtyOnSalesOrder;
            ReserveQty = inv.ReserveQty;
        }
    }
}
