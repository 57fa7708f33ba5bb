using SQLite;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace GalreNix

{
    /// <summary>
    /// Extends SalesOrderItem with a second set of item values, mostly suffixed SOIL, so one object
    /// carries both the inherited columns and these extra copies. Nothing here copies between the
    /// two sets, so each SOIL value stays at its type default until a caller assigns it.
    /// </summary>
    public class SoItemAndSoItemLocal : SalesOrderItem
    {
        public int EdittedSOIL { set; get; }
        public string SalesOrderItemIdSOIL { set; get; }
        /// <summary>
        /// SalesOrderItemId and SalesOrderItemIdSOIL are separate properties that can hold
        /// different values.
        /// </summary>
        public string SalesOrderItemId { set; get; }
        public string ProcessNotesSOIL { set; get; }
        public double PickedQuantitySOIL { set; get; }
        public double PriceExpectedSOIL { set; get; }
        public double QuantityExpectedSOIL { set; get; }
        public string ProductIdSOIL { set; get; }
        public string PackageIdSOIL { set; get; }
        public string PriceListIdSOIL { set; get; }
        public string OriginalOrderGuideIdSOIL { set; get; }
        public string RepNotesSOIL { set; get; }
        public int StatusSOIL { set; get; }
        public int InventoryCodeSOIL { set; get; }
        public double SubmittedQuantitySOIL { set; get; }
        public double ReturnPriceSOIL { set; get; }
        public double PriceSOIL { set; get; }
        public double SubmittedPriceSOIL { set; get; }
        public int RadiusLineNumberSOIL { set; get; }
		public int ClientLineNumberSOIL { set; get; }
        public int IsDeletedSOIL { set; get; }
        public double BackOrderQtySOIL { set; get; }
        public string IdentifierSOIL { set; get; }
		/// <summary>
		/// These three inventory-site strings carry no SOIL suffix and start as null.
		/// </summary>
		public string LItemInventorySiteId { get; set; }
		public string InventorySiteIdentifier { get; set; }
		public string InventorySiteRefFullName { get; set; }
    }
}
