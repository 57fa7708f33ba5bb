/*
 * Holds one stop row for a stop list as settable properties: display text and image strings,
 * identifiers linking the stop to a route, sales call, order and customer, order totals, flags and
 * status values. The constructor seeds most strings with empty text so display bindings and
 * comparisons see "" rather than null.
 */
namespace GalreNix
{
	public class StopListItem
	{
		public string TruckImage { get; set; }
		public double ItemNumber { get; set; }
		public double ItemCount { get; set; }
		public string CustomerName { get; set; }
		public string DeliveryDays { get; set; }
		public string AddressMain { get; set; }
		public string CustomerAccount { get; set; }
		public string OpenImage { get; set; }
		public string CloseImage { get; set; }

		public string Id { get; set; }
		public string RouteId { get; set; }
		public string SalesCallId { get; set; }
		public string SalesOrderId { get; set; }
		public string SONumber { get; set; }
		public string RepNotes { get; set; }
		public string PONumber { get; set; }
		public int OrderIndex { get; set; }
		public int ItemType { get; set; }
		public int Status { get; set; }
		public string CustomerId { get; set; }
		public string PriceListId { get; set; }
		public double TotalAmount { get; set; }
		public double GrossTotal { get; set; }
		public bool Isworking { get; set; }
		public bool IsDelivered { get; set; }
		public string ShipMethodId { get; set; }
		public string ShipMethod { get; set; }
		public string DriverId { get; set; }
		public string SyncStatus { get; set; }
		/// <summary>
		/// Uses the order status type from SalesOrderBase; it is not set in the constructor, so it
		/// starts at that type's zero value.
		/// </summary>
		public SalesOrderBase.OrderStatus SalesOrderStatus { get; set; }
		public string ShipDate { get; set; }
		public string TxnDate { get; set; }
		/// <summary>
		/// IsPrinted is kept as an int, unlike the bool flags IsDelivered and IsChecked.
		/// </summary>
		public int IsPrinted { get; set; }
		public string PrintStatus { get; set; }
		public bool IsChecked { get; set; }
		public int OrdType { get; set; }

		/// <summary>
		/// SalesCallId, SalesOrderId, RepNotes, PONumber, ShipMethod, SyncStatus and PrintStatus
		/// are not assigned here and stay null until set. The numeric and bool assignments only
		/// repeat their default values.
		/// </summary>
		public StopListItem()
		{
			TruckImage = string.Empty;
			ItemNumber = 0.0;
			CustomerName = string.Empty;
			DeliveryDays = string.Empty;
			AddressMain = string.Empty;
			CustomerAccount = string.Empty;
			OpenImage = string.Empty;
			CloseImage = string.Empty;
			Id = string.Empty;
			RouteId = string.Empty;
			CustomerId = string.Empty;
			PriceListId = string.Empty;
			SONumber = string.Empty;
			IsDelivered = false;
			IsChecked = false;
			ItemCount = 0.0;
			TotalAmount = 0.0;
			ShipMethodId = string.Empty;
			DriverId = string.Empty;
			ShipDate = string.Empty;
			TxnDate = string.Empty;
			OrdType = 0;
		}
	}


}
