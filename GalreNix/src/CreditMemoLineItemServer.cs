/*
 * Carries one credit memo line as plain data: ids, inventory site references, quantity, rate,
 * amount, price, date text and status flags. It has no behaviour beyond a constructor that sets
 * the defaults.
 */
using System;

namespace GalreNix
{
    public class CreditMemoLineItemServer
    {
        public string Id { get; set; }
        public string CreditMemoId { get; set; }
        public string InventorySiteId { get; set; }
        public string InventorySiteIdentifier { get; set; }
        public string InventorySiteRefFullName { get; set; }
        public string ProductId { get; set; }
        public string PackageId { get; set; }
        /// <summary>
        /// ItemQuantity, ItemRate, ItemAmount and Price are independent doubles, and nothing here
        /// computes ItemAmount from the quantity and rate.
        /// </summary>
        public double ItemQuantity { get; set; }
        public double ItemRate { get; set; }
        public double ItemAmount { get; set; }
        public double Price { get; set; }
        public string PriceListId { get; set; }
        public string TxnDate { get; set; }
        public int Status { get; set; }
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public int IsDeleted { get; set; }
        public string Updated { get; set; }
        public string CreditMemoNotes { get; set; }

        /// <summary>
        /// Sets most strings to empty and the numbers to zero. Identifier is not assigned here, so
        /// it starts as null, while Editted starts at zero by default.
        /// </summary>
        public CreditMemoLineItemServer()
        {
            Id = String.Empty;
            this.CreditMemoId = String.Empty;
            this.InventorySiteId = String.Empty;
            this.InventorySiteIdentifier = String.Empty;
            this.InventorySiteRefFullName = String.Empty;
            this.PackageId = String.Empty;
            this.ProductId = String.Empty;
            this.ItemQuantity = 0.0;
            this.ItemRate = 0.0;
            this.ItemAmount = 0.0;
            this.Price = 0.0;
            this.PriceListId = String.Empty;
            this.TxnDate = String.Empty;
            this.Status = 0;
            this.CreditMemoNotes = String.Empty;
            this.IsDeleted = 0;
            this.Updated = String.Empty;
        }
    }
}
