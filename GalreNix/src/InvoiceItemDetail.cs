/*
 * Holds one invoice line as read for the item popup and the PDF's line table.
 */
using System;

namespace GalreNix
{
    /// <summary>
    /// A line of an invoice as Radius360XQuery.GetAllInvoiceItem reads it (OpenInvoiceViewModel's item popup).
    /// </summary>
    public class InvoiceItemDetail : GenericItem
    {
        // COLUMNNS
        public InvoiceItemDetail()
        {
            // Strings start empty and numbers at zero, so a line with missing columns still
            // formats; a line without values prints with zero price and quantity.
            ProductId = String.Empty;
            ProductName = String.Empty;
            Sku = String.Empty;
            Description = String.Empty;
            Price = 0.0d;
            Quantity = 0.0d;
            ItemType = String.Empty;
        }

        public String ProductId { get; set; }
        public String ProductName { get; set; }
        public String Sku { get; set; }
        public String Description { get; set; }
        public Double Price { get; set; }
        public Double Quantity { get; set; }
        public String ItemType { get; set; }
    }
}
