/*
 * Plain property bag with an Id and the SalesCalls text and flag columns, but no Editted or
 * lUpdated; the constructor starts each string empty and IsDeleted at zero.
 */
using System;

namespace GalreNix
{
    public class SalesCallsServer
    {
		public SalesCallsServer()
		{
			Id = "";
			TypeCode = "";
			TerritoryId = "";
			CustomerId = "";
			Identifier = "";
			IsDeleted = 0;
			Updated = "";
		}
		public string Id { get; set; }
        public string TypeCode { get; set; }
        public string TerritoryId { get; set; }
        public string CustomerId { get; set; }
        public string Identifier { get; set; }
        public int IsDeleted { get; set; }
        public string Updated { get; set; }
	}
}
