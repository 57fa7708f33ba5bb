/*
 * Defines a flat sales order line record with line numbers, quantities and prices for several
 * stages, notes and status flags. It has no methods, and its constructor fills every property, so
 * a new instance carries no null strings.
 */
namespace GalreNix
{
    public class SalesOrderItemLocalServer
    {
        /// <summary>
        /// All 44 properties get an empty string or zero here; a string property with no assignment
        /// in this constructor would start null.
        /// </summary>
        public SalesOrderItemLocalServer(){
            Id = "";
            SalesOrderId = "";
            InventorySiteId = "";
            InventorySiteRefFullName = "";
            InventorySiteIdentifier = "";
            RadiusLineNumber = 0;
            ClientLineNumber = 0;
            ProductId = "";
            PackageId = "";
            Quantity = 0;
            PriceListId = "";
            Price = 0;
            RepNotes = "";
            ProcessNotes = "";
            SubmittedQuantity = 0;
            SubmittedPrice = 0;
            TxnDate = "";
            Identifier = "";
            Updated = "";
            Inserted = "";
            lInserted = 0;
            IsDeleted = 0;
            IsSent = 0;
            OriginalOrderGuideId = "";
            ReturnPrice = 0;
            QuantityExpected = 0;
            QuantityFound = 0;
            Status = 0;
            IsRequired = 0;
            IsApproved = 0;
            QtyDelivered = 0;
            PriceExpected = 0;
            PriceFound = 0;
            PriceDelivery = 0;
            QtyRequest = 0;
            PriceRequest = 0;
            QtyApproved = 0;
            PriceApproved = 0;
            PickedQuantity= 0;
            PickerNote = "";
            TruckQuantityNotes = "";
            BackOrderQty = 0;
            DeliveryPriceNotes = "";
            DeliveryQuantityNotes = "";
        }

        public string Id { get; set; }
        public string SalesOrderId { get; set; }
        public string InventorySiteId { get; set; }
        public string InventorySiteIdentifier { get; set; }
        public string InventorySiteRefFullName { get; set; }
        /// <summary>
        /// Two separate line numbers are kept, both starting at zero; nothing here ties one to the
        /// other.
        /// </summary>
        public int RadiusLineNumber { get; set; }
        public int ClientLineNumber { get; set; }
        public string ProductId { get; set; }
        public string PackageId { get; set; }
        public double Quantity { get; set; }
        public string PriceListId { get; set; }
        public double Price { get; set; }
        public string RepNotes { get; set; }
        public string ProcessNotes { get; set; }
        /// <summary>
        /// Submitted values are fields apart from Quantity and Price, so setting one pair leaves
        /// the other unchanged.
        /// </summary>
        public double SubmittedQuantity { get; set; }
        public double SubmittedPrice { get; set; }
        public string TxnDate { get; set; }
        public string Identifier { get; set; }
        public string Updated { get; set; }
        public string OriginalOrderGuideId { get; set; }

        public double ReturnPrice { get; set; }
        public double QuantityExpected { get; set; }
        public double QuantityFound { get; set; }
        /// <summary>
        /// Status and the Is flags are ints that start at 0; this class puts no limit on their
        /// range.
        /// </summary>
        public int Status { get; set; }

        public string Inserted { get; set; }
        /// <summary>
        /// Inserted and its tick form lInserted are set independently; no conversion between them
        /// happens in this class.
        /// </summary>
        public long lInserted { get; set; }
        public int IsDeleted { get; set; }
        public int IsSent { get; set; }
        public int IsRequired { get; set; }
        public int IsApproved { get; set; }

        /// <summary>
        /// Expected, found, delivered, requested and approved amounts are each their own double
        /// starting at zero; no total or check links them here.
        /// </summary>
        public double QtyDelivered { get; set; }
        public double PriceExpected { get; set; }
        public double PriceFound { get; set; }
        public double PriceDelivery { get; set; }
        public double QtyRequest { get; set; }
        public double PriceRequest { get; set; }
        public double QtyApproved { get; set; }
        public double PriceApproved { get; set; }
        public string TruckQuantityNotes { get; set; }
        public string DeliveryPriceNotes { get; set; }
        public string DeliveryQuantityNotes { get; set; }
        public double BackOrderQty { get; set; }
        public double PickedQuantity { get; set; }
        public string PickerNote { get; set; }
   }
}
