/*
 * Plain customer record holding every CustomerInfo property plus an inventory site, two
 * extensions, bill-to and ship-to attention and addressee fields, a customer identifier, a terms
 * id and notes, all as text.
 */
using SQLite;
namespace GalreNix
{
	/// <summary>
	/// Derives from GenericItem but overrides none of its typed accessors, so any name-based access
	/// is handled by the base alone.
	/// </summary>
	public class customerlist : GenericItem
	{
		//SQLite data fields
		public string Customer_Id { get; set; }
		public string InventorySiteId { get; set; }
		public string Status { get; set; }
		public string Extension1 { get; set; }
		public string Extension2 { get; set; }
		public string Acct { get; set; }
		public string Customer { get; set; }
		public string Contact { get; set; }
		public string Address { get; set; }
		public string Phone { get; set; }
		public string Week { get; set; }
		public string Day { get; set; }
		public string RouteSequence { get; set; }
		public string SalesCallsID { get; set; }
		public string Fax { get; set; }
		public string Email { get; set; }
		public string ShipToAddressee { get; set; }
		public string ShipToAddressId { get; set; }
		public string City { get; set; }
		public string Country { get; set; }
		public string State { get; set; }
		public string PostalCode { get; set; }
		public string Latitude { get; set; }
		public string Longitude { get; set; }
		public string MainAddress { get; set; }
		public string BillToAddressee { get; set; }
		public string BillToAddressId { get; set; }
		public string BillToAttention { get; set; }
		public string ShipToAttention { get; set; }
		public string CustomerIdentifier { get; set; }
		public string TermsId { get; set; }
		public string Notes { get; set; }


		/// <summary>
		/// Sets every property except Notes to an empty string, so Notes stays null until something
		/// assigns it. No table name is set here and no field is registered through AddField.
		/// </summary>
		public customerlist()
		{
			Customer_Id = "";
			InventorySiteId = "";
			Status = "";
			Acct = "";
			Customer = "";
			Contact = "";
			Address = "";
			Extension1 = "";
			Extension2 = "";
			Phone = "";
			Week = "";
			Day = "";
			RouteSequence = "";
			SalesCallsID = "";
			Fax = "";
			Email = "";
			ShipToAddressee = "";
			ShipToAddressId = "";
			City = "";
			Country = "";
			State = "";
			PostalCode = "";
			Latitude = "";
			Longitude = "";
			MainAddress = "";
			BillToAddressee = "";
			BillToAddressId = "";
			BillToAttention = "";
			ShipToAttention = "";
			CustomerIdentifier = "";
			TermsId = "";
		}
	}

} // end of namespace GalreNix
