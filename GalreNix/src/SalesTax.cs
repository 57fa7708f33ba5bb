/*
 * Carries one sales-tax row linked to a product, order line, package and price list, with its
 * rate, subtotal, total and display text. Nothing is calculated here.
 */
using System;
using SQLite;

namespace GalreNix
{
    public class SalesTax
    {
        public SalesTax()
        {
        }

        public String ProductId { get; set; }
        public String SalesOrderItemLocalId { get; set; }
        public String PackageId { get; set; }
        public String PriceListId { get; set; }
        public String SKU { get; set; }
        public String Name { get; set; }
        public Double Total { get; set; }
        public Double TaxRate { get; set; }
        public String SalesTaxDisplay { get; set; }
        public Double SubTotal { get; set; }
    }
}
