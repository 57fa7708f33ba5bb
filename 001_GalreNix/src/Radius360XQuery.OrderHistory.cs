namespace GalreNix
{
    public partial class Radius360XQuery
    {
        /// <summary>
        /// A row of an order list, with the flags that pick its cells' look
        /// (MyCellDecorationStyleSelector).
        /// </summary>
        public class OrderHistory
        {
            public SalesOrderBase.OrderStatus OrderSatatus { get; set; }
            public bool IsShortPickedQty { get; set; }
            public bool IsAnyPickedQty { get; set; }
            public bool IsSampleOrder { get; set; }
            public bool IsBackOrderQtyOver { get; set; }
            public bool IsSubmittedOrderLast { get; set; }
        }
    }
}
