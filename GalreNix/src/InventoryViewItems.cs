/*
 * Holds one line item of an inventory view as settable properties with no behaviour: string
 * identifiers linking it to an order item, price list, route, customer, product and package, plus
 * quantities, prices, status and notes.
 */
namespace GalreNix
{
	public class InventoryViewItems
	{
		
		public InventoryViewItems() { }

		public string Id { get; set; }
		public string SalesOrderItemId { get; set; }
		public string PriceListId { get; set; }
		public string SalesCallId { get; set; }
		public string RouteId { get; set; }
		public string CustomerId { get; set; }
		public string ProductId { get; set; }
		public string PackageId { get; set; }
		/// <summary>
		/// The four quantity fields are independent doubles; nothing here keeps picked, checked or
		/// submitted amounts within the ordered Quantity.
		/// </summary>
		public double Quantity { get; set; }
		public double PickedQuantity { get; set; }
		public string ProcessNotes { get; set; }
		public double CheckedQuantity { get; set; }
		public int Status { get; set; }
		public double ReturnPrice { get; set; }
		public string Updated { get; set; }
		public string RepNotes { get; set; }
		public double SubmittedQuantity { get; set; }
		public double SubmittedPrice { get; set; }
		public string TxnDate { get; set; }
		public string Identifier { get; set; }
	}
}
