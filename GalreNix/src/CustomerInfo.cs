/*
 * Plain customer record: twenty-two text properties, each of which the constructor sets to an
 * empty string, so none of them reads back as null.
 */
namespace GalreNix
{
	public class CustomerInfo : GenericItem
	{
		//SQLite data fields
		public string Customer_Id { get; set; }
		public string Status { get; set; }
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

	/// <summary>
	/// Unlike the GenericItem subclasses that name tables and call AddField in their constructors,
	/// this one does neither, and it overrides no typed accessor.
	/// </summary>
	public CustomerInfo()
	{
		Customer_Id = "";
		Status = "";
		Acct = "";
		Customer = "";
		Contact = "";
		Address = "";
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
	}
	}

} // end of namespace GalreNix
