/*
 * Carries a scheduled call as a plain property bag with an Id, matching ScheduledCalls but without
 * lUpdated, Editted or any accessor methods. The constructor gives every property an empty or zero
 * start, so none is null.
 */
namespace GalreNix
{
    public class ScheduledCallsServer
    {
        public ScheduledCallsServer()
        {
            Id = "";
            SalesCallId = "";
            RotationWeek = 0;
            RotationDay = 0;
            RouteSequence = 0;
            Identifier = "";
            Updated = "";
            IsDeleted = 0;
        }
        public string Id { get; set; }
        public string SalesCallId { get; set; }
        public int RotationWeek { get; set; }
        public int RotationDay { get; set; }
        public int RouteSequence { get; set; }        
        public string Identifier { get; set; }    
        public string Updated { get; set; }
        public int IsDeleted { get; set; }
       
    }
}
