namespace GalreNix
{
	/// <summary>
	/// Shape of a customer price as the server sends it. It has an Id and no local flags or tick
	/// field, and it is not a GenericItem, so it has no name-based access.
	/// </summary>
	public class CustomerPriceListServer 
	{
		//data fields
		public string Id { get; set; }
		public string CustomerId { get; set; }
		public string TerritoryId { get; set; }
		public string ProductId { get; set; }
		public string PriceListId { get; set; }
		public double Price { get; set; }
		public string PackageId { get; set; }
		public string Identifier { get; set; }
		public string Updated { get; set; }



	} // end of public class

} // end of namespace GalreNix
