/*
 * Holds the same sales order values as SalesOrderLocal plus an Id, as a plain property bag with no
 * base class, field registration, named accessors or date conversion. Its Status and Options use
 * the enums declared in SalesOrderBase, so both classes share one set of status and option values.
 */
namespace GalreNix
{
    public class SalesOrderLocalServer
    {
        /// <summary>
        /// Most strings start empty, but OriginalSalesOrderId and RouteId are not assigned here, so
        /// they start as null. Editted and the tick fields other than lInserted keep the default 0.
        /// </summary>
        public SalesOrderLocalServer()
        {
            Id = "";

            TerritoryId = "";
            SalesTerritoryId = "";
            CustomerId = "";
            RadiusOrderNumber = "";
            PONumber = "";
            // The literal 0 converts implicitly to the options enum.
            Options = 0;
            RepNotes = "";
            // Starts in the same Working status as a new SalesOrderLocal.
            Status = SalesOrderBase.OrderStatus.Working;
            ClientOrderNumber = "";
            ShipDate = "";
            ShipMethodId = "";
            ProcessNotes = "";
            TxnDate = "";
            ConfirmationDate = "";
            SubmittedShipDate = "";
            SubmittedShipMethodId = "";
            Identifier = "";
            Updated = "";
            SalesCallId = "";
            TotalAmount = "";
            Inserted= "";
            lInserted = 0;
            IsDeleted = 0;
            IsPrinted = 0;


        }
        /// <summary>
        /// Id has no matching property in SalesOrderLocal.
        /// </summary>
        public string Id { get; set; }
        public string TerritoryId { get; set; }
        public string SalesTerritoryId { get; set; }
        public string CustomerId { get; set; }
        public string SalesCallId { get; set; }
        public string OriginalSalesOrderId { get; set; }
        public string RouteId { get; set; }
        public string RadiusOrderNumber { get; set; }
        public string PONumber { get; set; }
        public SalesOrderBase.OrderOptions Options { get; set; }
        public string RepNotes { get; set; }
        public SalesOrderBase.OrderStatus Status { get; set; }
        public string ClientOrderNumber { get; set; }
        public string ShipDate { get; set; }
        public long lShipDate { get; set; }
        public string ShipMethodId { get; set; }
        public string ProcessNotes { get; set; }
        public string TxnDate { get; set; }
        public long lTxnDate { get; set; }
        public string ConfirmationDate { get; set; }
        public long lConfirmationDate { get; set; }
        public string SubmittedShipDate { get; set; }
        public long lSubmittedShipDate { get; set; }
        public string SubmittedShipMethodId { get; set; }
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public string TotalAmount { get; set; }
        public string Inserted { get; set; }
        public long lInserted { get; set; }
        public int IsDeleted { get; set; }
        public int IsPrinted { get; set; }
        
    }
}
