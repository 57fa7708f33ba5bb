/*
 * Plain property bag holding a sales order's values with Status and Options as plain ints rather
 * than the OrderStatus and OrderOptions enums. Dates are text only, with no long copies, and there
 * is no Editted. The constructor starts every string empty and every int at zero.
 */
using GalreNix;

namespace GalreNix
{
    public class SalesOrderServer
    {
		public SalesOrderServer()
		{
			Id = "";
			TerritoryId = "";
			CustomerId = "";
			RadiusOrderNumber = "";
			PONumber = "";
			// Options and Status start at zero as plain ints. Nothing in this class converts them
			// to or from the enums that SalesOrder uses.
			Options = 0;
			RepNotes = "";
			Status = 0;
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
			IsDeleted = 0;
			Stage = 0;
			OrdType = 0;
		}
		public string Id { get; set; }
		public string CustomerId { get; set; }
		public string TerritoryId { get; set; }
		public string RadiusOrderNumber { get; set; }
		public string PONumber { get; set; }
		public int Options { get; set; }
		public string RepNotes { get; set; }
		public int Status { get; set; }
		public string ClientOrderNumber { get; set; }
		public string ShipDate { get; set; }
		public string ShipMethodId { get; set; }
		public string ProcessNotes { get; set; }
		public string TxnDate { get; set; }
		public string ConfirmationDate { get; set; }
		public string SubmittedShipDate { get; set; }
		public string SubmittedShipMethodId { get; set; }
		public string Identifier { get; set; }
		public string Updated { get; set; }
		public int IsDeleted { get; set; }
		public int Stage { get; set; }
		public int OrdType { get; set; }
	}
}
