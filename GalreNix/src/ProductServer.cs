/*
 * A plain property holder with the same product fields as Product plus a string Id, but without
 * Editted, lUpdated, a field registry or any name-based accessors. The constructor empties every
 * string and zeroes the numbers.
 */
using System;

namespace GalreNix
{
    //
    public class ProductServer
    {
        //
        public ProductServer()
        {
            Id = "";
            Sku = "";
            Name = "";
            Description = "";
            AdditionalInfo = "";
            ProductTypeId = "";
            ProductImageId = "";
            InventoryPackageId = "";
            TaxStatus = 0;
            Weight = 0.0;
            Identifier = "";
            PrefVendorRefFullName = "";
            PrefVendorRefListID = "";
            Updated = "";
            ManufacturerPartNumber = "";
            SalesTaxCodeRefFullName = "";
            IsDeleted = 0;
            // TaxRate is not assigned in the constructor, but as a double it already starts at
            // 0.0, so every numeric property of a new instance is zero.
            DiscountRate = 0.0;
            DiscountRatePercent = 0.0;
            ItemType = "";
        }
        //
        public String Id { get; set; }
        public String Sku { get; set; }
        public String Name { get; set; }
        public String Description { get; set; }
        public String AdditionalInfo { get; set; }
        public String ProductTypeId { get; set; }
        public String ProductImageId { get; set; }
        public String InventoryPackageId { get; set; }
        public Int32 TaxStatus { get; set; }
        public double Weight { get; set; }
        public String Identifier { get; set; }
        public String PrefVendorRefFullName { get; set; }
        public String PrefVendorRefListID { get; set; }
        public String Updated { get; set; }
        public String ManufacturerPartNumber { get; set; }
        public int IsDeleted { get; set; }
        //
        public double TaxRate { get; set; }
        public double DiscountRate { get; set; }
        public double DiscountRatePercent { get; set; }
        public String SalesTaxCodeRefFullName { get; set; }
        public string ItemType { get; set; }
    }
}
