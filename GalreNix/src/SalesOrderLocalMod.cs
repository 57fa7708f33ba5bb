using System;

namespace GalreNix
{
    /// <summary>
    /// One row of the delivery and truck-loading order lists (Radius360XQuery.GetDeliveredStopList,
    /// GetSalesOrderLocalList, GetSalesOrderLocalListForLoader): the SalesOrderLocal columns the
    /// SELECTs read, the server order's Status (SalesOrderStatus) and OrdType, the picking status,
    /// the local row's Id (SalesOrderLocalId), and the customer, address and driver details that
    /// Radius360XQuery.GetDeliveredStops adds. TodaysOrderDetailsView opens one of them.
    /// </summary>
    public class SalesOrderLocalMod
    {
        public string SalesOrderLocalId { get; set; }
        public string TerritoryId { get; set; }
        public string CustomerId { get; set; }
        public string OriginalSalesOrderId { get; set; }
        public SalesOrderBase.OrderStatus SalesOrderStatus { get; set; }
        public int OrdType { get; set; }
        public string PickingStatus { get; set; }
        public string RouteId { get; set; }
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
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public int IsDeleted { get; set; }
        public int IsPrinted { get; set; }
        public string TotalAmount { get; set; }

        // Filled by Radius360XQuery.GetDeliveredStops.
        public string CustomerName { get; set; }
        public string AccountNumber { get; set; }
        public string MainAddress { get; set; }
        public string DriverId { get; set; }
        public string DriverName { get; set; }
    }
}
