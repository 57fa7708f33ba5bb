/*
 * Extends Product with the fields a product row needs: selection state (IsChecked, CheckImg),
 * price-list data, the chosen inventory site, stock figures, fifteen custom info names and a
 * selected warehouse. The class holds only auto-properties and has no logic.
 */
using System;
using SQLite;

namespace GalreNix
{
    public class ProductMod : Product
    {

        public bool IsChecked{ get; set; }
        public String CheckImg { get; set; }
        public String InventorySiteId { get; set; }
        public String InventorySiteIdentifier { get; set; }
        public String InventorySiteRefFullName { get; set; }
        /// <summary>
        /// AvailableQty, QtyOnHand, QtyOnSalesOrder and ReserveQty are separate stored values; none
        /// of them is derived from the others here.
        /// </summary>
        public double AvailableQty { get; set; }
        public Double Price { get; set; }
        public Double Quantity { get; set; }
        public String PriceListId { get; set; }
        public String PriceCode { get; set; }
        public String Package { get; set; }
        public String PriceListItemsId { get; set; }
        public String CustomerId { get; set; }
        public String CustomInfoName1 { get; set; }
        public String CustomInfoName2 { get; set; }
        public String CustomInfoName3 { get; set; }
        public String CustomInfoName4 { get; set; }
        public String CustomInfoName5 { get; set; }
        public String CustomInfoName6 { get; set; }
        public String CustomInfoName7 { get; set; }
        public String CustomInfoName8 { get; set; }
        public String CustomInfoName9 { get; set; }
        public String CustomInfoName10 { get; set; }
        public String CustomInfoName11 { get; set; }
        public String CustomInfoName12 { get; set; }
        public String CustomInfoName13 { get; set; }
        public String CustomInfoName14 { get; set; }
        public String CustomInfoName15 { get; set; }
        /// <summary>
        /// Date is kept as a string, so no date parsing or format check takes place on this type.
        /// </summary>
        public String Date { get; set; }
        public double QtyOnHand { get; set; }
        public double QtyOnSalesOrder { get; set; }
        public double ReserveQty { get; set; }
        public WarehouseMod SelectedWarehouse { get; set; }
    }

}
