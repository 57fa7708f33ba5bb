/*
 * Plain property bag with an Id and most RouteOrderAILog columns, but no Identifier, Editted or
 * long lUpdated; the constructor starts each value at empty or zero.
 */
namespace GalreNix
{
    public class RouteOrderAILogServer
    {
		public RouteOrderAILogServer()
		{
            Id = "";
            SalesCallId = "";
            RouteId = "";
            RouteSequence = 0;
            Updated = "";
			Updated = "";
			IsDeleted = 0;
		}
		public string Id { get; set; }
        public string SalesCallId { get; set; }
        public string RouteId { get; set; }
        public int RouteSequence { get; set; }
        public string Updated { get; set; }
		public int IsDeleted { get; set; }
	}
}
