/*
 * Holds one product's name, ids, SKU, stock quantities (available, on hand, on sales order,
 * reserved) and an IsChecked flag. It is a GenericItem subclass that sets no table names and
 * registers no fields with AddField.
 */
using System.ComponentModel;
using Newtonsoft.Json;

namespace GalreNix
{
    public class PrductNotInOrderGuide : GenericItem
    {
        /// <summary>
        /// Strings start empty, quantities at zero and IsChecked false; Description is left
        /// unassigned.
        /// </summary>
        public PrductNotInOrderGuide()
        {
            Product_Name = "";
            Product_ID = "";
            InventoryPackageID = "";
            Sku_Product = "";
            AvailableQty = 0;
            QtyOnHand = 0;
            QtyOnSalesOrder = 0;
            ReserveQty = 0;
            IsChecked = false;
        }
        public string Product_Name { get; set; }
        public string Product_ID { get; set; }
        public string InventoryPackageID { get; set; }
        public string Sku_Product { get; set; }
        public double AvailableQty { get; set; }
        public string Description { get; set; }
        public double QtyOnHand { get; set; }
        public double QtyOnSalesOrder { get; set; }
        public double ReserveQty { get; set; }
        public bool IsChecked { get; set; }
    }


}
