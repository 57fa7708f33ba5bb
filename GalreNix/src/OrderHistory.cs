namespace GalreNix
{
    public partial class Radius360XQuery
    {
        /// <summary>
        /// One order of the order lists (open sales orders, submitted orders, transfers): the
        /// order and its customer, the drivers it ships with (ShipMethods, and TrfShipMethods after
        /// a transfer), its dates, total and sync state, and the flags that pick the look of its
        /// row (MyCellDecorationStyleSelector). The list marks its newest order
        /// IsSubmittedOrderLast.
        /// </summary>
        public class OrderHistory : GenericItem
        {
            public string SalesOrder_Id { get; set; }
            public string Customer_ID { get; set; }
            public string Customer_Name { get; set; }
            public string Customer_AccountNumber { get; set; }
            public string RadiusOrderNumber { get; set; }
            public string ClientOrderNumber { get; set; }
            public string PONumber { get; set; }
            public string ShipMethods { get; set; }
            public string TrfShipMethods { get; set; }
            public string ShipDate { get; set; }
            public string TxnDate { get; set; }
            public string Updated { get; set; }
            public double TotalAmount { get; set; }
            public string Editted_Synced { get; set; }
            public SalesOrderBase.OrderStatus OrderSatatus { get; set; }
            public bool IsSubmittedOrderLast { get; set; }
            public bool IsShortPickedQty { get; set; }
            public bool IsAnyPickedQty { get; set; }
            public bool IsSampleOrder { get; set; }
            public bool IsBackOrderQtyOver { get; set; }
        }
    }
}
