/*
 * A plain data holder whose only logic is its constructor. Unlike SalesOrderItemLocal, it has no
 * AddField registrations and no name-based accessors. It carries Id, BackQtyResposeNote and Total,
 * and it lacks the tick columns, Inserted, Editted, IsSent and the expected, found, request and
 * approval fields.
 */
namespace GalreNix
{
    /// <summary>
    /// Server shape of one line of a server sales order (SalesOrderItem), as the update sends it
    /// (UpdateServerStateEnum.StateObjectToJSON). Strings start empty and numbers at zero.
    /// </summary>
    public class SalesOrderItemServer
    {
        /// <summary>
        /// Every string is set to "" so that a new object holds no null strings until one is
        /// assigned.
        /// </summary>
        public SalesOrderItemServer()
        {
            Id = "";
            SalesOrderId = "";
            InventorySiteId = "";
            InventorySiteIdentifier = "";
            InventorySiteRefFullName = "";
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
            IsDeleted = 0;
            PickedQuantity = 0;
            BackOrderQty = 0;
            BackQtyResposeNote = "";
            // Total starts at 0, and nothing in this class derives it from Quantity and Price.
            Total = 0;
        }

        public string Id { get; set; }
        public string SalesOrderId { get; set; }
        public string InventorySiteId { get; set; }
        public string InventorySiteIdentifier { get; set; }
        public string InventorySiteRefFullName { get; set; }
        public int RadiusLineNumber { get; set; }
        public int ClientLineNumber { get; set; }
        public string ProductId { get; set; }
        public string PackageId { get; set; }
        public double Quantity { get; set; }
        public string PriceListId { get; set; }
        public double Price { get; set; }
        public string RepNotes { get; set; }
        public string ProcessNotes { get; set; }
        public double SubmittedQuantity { get; set; }
        public double SubmittedPrice { get; set; }
        public string TxnDate { get; set; }
        public string Identifier { get; set; }
        public string Updated { get; set; }
        public int IsDeleted { get; set; }
        public double PickedQuantity { get; set; }
        public double BackOrderQty { get; set; }
        public string BackQtyResposeNote { get; set; }
        public double Total { get; set; }
    }
}
