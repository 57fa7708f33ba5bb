namespace GalreNix
{
    /// <summary>
    /// Inventory row extended with the warehouse and inventory site it is offered from, for the
    /// site picker.
    /// </summary>
    public class WarehouseMod : AccountInventory
    {
        public WarehouseMod () : base()
        {

        }

        public string DisplayWareHouseText
        {
           get; set;
        }
        public string WareHouseId
        {
            get; set;
        }
        public string WareHouseName
        {
            get; set;
        }
        public string InventorySiteIdentifier
        {
            get; set;
        }
        public string InventorySiteRefFullName
        {
            get; set;
        }
        /// <summary>
        /// True when the site is the customer's own inventory rather than a warehouse.
        /// </summary>
        public bool IsCustomerInventory
        {
            get; set;
        }
        /// <summary>
        /// Kept as an int, matching the int IsDefault flag of warehouse allocations.
        /// </summary>
        public int IsDefaultSite
        {
            get; set;
        }

        public string Sku // duplicated from Fulfillment line model for display purposes
        {
            get; set;
        }
        public string ProductName // duplicated from Fulfillment line model for display purposes
        {
            get; set;
        }
        public string ProductDesc // duplicated from Fulfillment line model for display purposes
        {
            get; set;
        }
        public double AvailableQty // duplicated from Fulfillment line model for display purposes
        {
            get; set;
        }
    }
}
