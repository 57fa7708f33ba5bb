/*
 * Carries the same log entry fields as OrderProcessingLog plus an Id, but as a plain object: it is
 * not a GenericItem, registers no fields, has no Editted flag, and keeps EventTime and Updated as
 * text only.
 */
namespace GalreNix
{
    public class OrderProcessingLogServer
    {
        public OrderProcessingLogServer()
        {
            Id = "";
            Status = 0;
            EventCode = "";
            EventTime = "";
            Notes = "";
            Identifier = "";
            Updated = "";
            IsDeleted = 0;
        }

        public string Id { get; set; }
        public int Status { get; set; }
        public string EventCode { get; set; }
        public string EventTime { get; set; }
        public string Notes { get; set; }
        public string Identifier { get; set; }
        public string Updated { get; set; }
        public int IsDeleted { get; set; }

    }


}
