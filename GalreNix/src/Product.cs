/*
 * Describes a product record as a GenericItem with twenty-two registered fields, the largest set
 * in this group. The constructor names its tables, gives each property a starting value and
 * registers it. The typed Set/Get overrides map each field name to its property, forwarding every
 * set to the base class and every unmatched get to it. The fields are split across the String,
 * Double, Int32 and Int64 pairs, and there are no Bool fields. Updated and lUpdated hold a time in
 * two forms: ConvertDates derives lUpdated from Updated, and UpdatedCalc derives text from
 * lUpdated.
 */
using System;

namespace GalreNix
{
    // Product
    public class Product : GenericItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Product()
        {
            // The local table name is singular and the API name plural. The sync table name is
            // copied from the API name, giving "Products", not from m_sTableName as the price list
            // type does.
            m_sTableName = "Product";                   
            m_sAPITableName = "Products";               
            m_sHumanReadableName = "Product";
            m_sHumanReadablePluralName = "Products";
            m_sRadiusSyncTableName = m_sAPITableName;
            //
            Sku = "";
            // Fourteen string fields start empty and the eight numeric ones start at zero, so none
            // of the name-based getters returns null on a fresh record.
            Name = "";
            Description = "";
            PrefVendorRefFullName = "";
            PrefVendorRefListID = "";
            AdditionalInfo = "";
            ProductTypeId = "";
            ProductImageId = "";
            InventoryPackageId = "";
            TaxStatus = (int)0;
            Weight = (double)0;
            Identifier = "";
            Editted = (int)0;
            IsDeleted = (int)0;
            Updated = "";
            ManufacturerPartNumber = "";
            lUpdated = (long)0;
            TaxRate = (double)0;
            DiscountRate = (double)0;
            DiscountRatePercent = (double)0;
            SalesTaxCodeRefFullName = "";
            ItemType = "";
            //
            AddField("Sku", "string");
            // The type strings decide which accessor pair owns each name. TaxStatus, Editted and
            // IsDeleted are "int"; Weight, TaxRate, DiscountRate and DiscountRatePercent are
            // "double"; lUpdated is "long"; the rest are strings. Adding a field means an entry
            // here and a branch in both accessors of its type.
            AddField("Identifier", "string");
            AddField("Name", "string");
            AddField("Description", "string");
            AddField("PrefVendorRefFullName", "string");
            AddField("PrefVendorRefListID", "string");
            AddField("AdditionalInfo", "string");
            AddField("ProductTypeId", "string");
            AddField("ProductImageId", "string");
            AddField("InventoryPackageId", "string");
            AddField("TaxStatus", "int");
            AddField("Weight", "double");
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
            AddField("Updated", "string");
            AddField("ManufacturerPartNumber", "string");
            AddField("lUpdated", "long");
            AddField("TaxRate", "double");
            AddField("DiscountRate", "double");
            AddField("DiscountRatePercent", "double");
            AddField("SalesTaxCodeRefFullName", "string");
            AddField("ItemType", "string");
        }

        public override void SetDoubleValue(string sName, double dbValue)
        {
            // DiscountRate and DiscountRatePercent are separate values: setting one never changes
            // the other, and TaxRate is not derived from TaxStatus. Each value is stored as given
            // and also passed to the base setter.
            if (sName.CompareTo("Weight") == 0) { Weight = dbValue; }
            if (sName.CompareTo("TaxRate") == 0) { TaxRate = dbValue; }
            if (sName.CompareTo("DiscountRate") == 0) { DiscountRate = dbValue; }
            if (sName.CompareTo("DiscountRatePercent") == 0) { DiscountRatePercent = dbValue; }

            //
            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            // TaxStatus takes any int the caller gives; no range is checked here.
            if (sName.CompareTo("TaxStatus") == 0) { TaxStatus = nValue; }
            if (sName.CompareTo("Editted") == 0) { Editted = nValue; }
            if (sName.CompareTo("IsDeleted") == 0) { IsDeleted = nValue; }
            //
            base.SetInt32Value(sName, nValue);
        }

        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0) { lUpdated = lValue; }
            //
            base.SetInt64Value(sName, lValue);
        }

        public override void SetStringValue(string sName, string sValue)
        {
            // There is one branch per registered string field. The name must match exactly,
            // including case, so "SKU" only reaches the base setter.
            if (sName.CompareTo("Sku") == 0) { Sku = sValue; }
            if (sName.CompareTo("Identifier") == 0) { Identifier = sValue; }
            if (sName.CompareTo("Name") == 0) { Name = sValue; }
            if (sName.CompareTo("Description") == 0) { Description = sValue; }
            if (sName.CompareTo("PrefVendorRefFullName") == 0) { PrefVendorRefFullName = sValue; }
            if (sName.CompareTo("PrefVendorRefListID") == 0) { PrefVendorRefListID = sValue; }
            if (sName.CompareTo("AdditionalInfo") == 0) { AdditionalInfo = sValue; }
            if (sName.CompareTo("ProductTypeId") == 0) { ProductTypeId = sValue; }
            if (sName.CompareTo("ProductImageId") == 0) { ProductImageId = sValue; }
            if (sName.CompareTo("InventoryPackageId") == 0) { InventoryPackageId = sValue; }
            if (sName.CompareTo("Updated") == 0) { Updated = sValue; }
            if (sName.CompareTo("ManufacturerPartNumber") == 0) { ManufacturerPartNumber = sValue; }
            if (sName.CompareTo("SalesTaxCodeRefFullName") == 0) { SalesTaxCodeRefFullName = sValue; }
            if (sName.CompareTo("ItemType") == 0) { ItemType = sValue; }

            //
            base.SetStringValue(sName, sValue);
        }


        public override string GetStringValue(string sName)
        {
            // Each branch returns at once, and since the names are all different, the order of the
            // checks does not change the result. Names not listed here, such as "Weight", reach
            // the base getter.
            if (sName.CompareTo("Sku") == 0) { return (Sku); }
            if (sName.CompareTo("Identifier") == 0) { return (Identifier); }
            if (sName.CompareTo("Name") == 0) { return (Name); }
            if (sName.CompareTo("Description") == 0) { return (Description); }
            if (sName.CompareTo("PrefVendorRefFullName") == 0) { return (PrefVendorRefFullName); }
            if (sName.CompareTo("PrefVendorRefListID") == 0) { return (PrefVendorRefListID); }
            if (sName.CompareTo("AdditionalInfo") == 0) { return (AdditionalInfo); }
            if (sName.CompareTo("ProductTypeId") == 0) { return (ProductTypeId); }
            if (sName.CompareTo("ProductImageId") == 0) { return (ProductImageId); }
            if (sName.CompareTo("InventoryPackageId") == 0) { return (InventoryPackageId); }
            if (sName.CompareTo("Updated") == 0) { return (Updated); }
            if (sName.CompareTo("ManufacturerPartNumber") == 0) { return (ManufacturerPartNumber); }
            if (sName.CompareTo("SalesTaxCodeRefFullName") == 0) { return (SalesTaxCodeRefFullName); }
            if (sName.CompareTo("ItemType") == 0) { return ItemType; }

            //
            return (base.GetStringValue(sName));
        }

        public override double GetDoubleValue(string sName)
        {
            // A double field asked for through the wrong accessor, for example
            // GetInt32Value("Weight"), is answered by the base class rather than from Weight.
            if (sName.CompareTo("Weight") == 0) { return (Weight); }
            if (sName.CompareTo("TaxRate") == 0) { return TaxRate; }
            if (sName.CompareTo("DiscountRate") == 0) { return DiscountRate; }
            if (sName.CompareTo("DiscountRatePercent") == 0) { return DiscountRatePercent; }
            //
            return (base.GetDoubleValue(sName));
        }

        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("TaxStatus") == 0) { return (TaxStatus); }
            if (sName.CompareTo("Editted") == 0) { return (Editted); }
            if (sName.CompareTo("IsDeleted") == 0) { return (IsDeleted); }
            //
            return (base.GetInt32Value(sName));
        }

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0) { return (lUpdated); }
            //
            return (base.GetInt64Value(sName));
        }

        /// <summary>
        /// Run this after Updated changes if lUpdated should follow it; none of the setters call
        /// it.
        /// </summary>
        public override void ConvertDates()
        {
            //
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
            //
        }

        /// <summary>
        /// Depends only on lUpdated, so on a fresh record it converts 0.
        /// </summary>
        public String UpdatedCalc() { return (LQDate.GetStringFromInt64DateTicks(lUpdated)); }
        //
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
        public int Editted { get; set; }
        public int IsDeleted { get; set; }
        public String Updated { get; set; }
        public long lUpdated { get; set; }
        //
        public String PrefVendorRefFullName { get; set; }
        /// <summary>
        /// These are declared apart from the group above but are handled by the same accessors and
        /// registered the same way.
        /// </summary>
        public String PrefVendorRefListID { get; set; }
        public String ManufacturerPartNumber { get; set; }
        public double TaxRate { get; set; }
        public double DiscountRate { get; set; }
        public double DiscountRatePercent { get; set; }
        public String SalesTaxCodeRefFullName { get; set; }
        public string ItemType { get; set; }
    }
}
