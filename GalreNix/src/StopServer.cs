/*
 * Holds a plain property-bag counterpart of Stop that adds Id and drops the tick fields, Editted
 * and AddField registration. The constructor sets every string to empty and both ints to 0, so a
 * new instance has no null properties.
 */
using Xamarin.Forms;
using SQLite;
using Newtonsoft.Json;

namespace GalreNix

{
	public class StopServer
    {

        public StopServer()
        {
            Id = string.Empty;
            RouteId = string.Empty;
            CustomerId = string.Empty;
            DriverId = string.Empty;
            SalesOrderId = string.Empty;
            StartTime = string.Empty;
            EndTime = string.Empty;
            Notes = string.Empty;
            Status = 0;
            Identifier = string.Empty;
            Updated = string.Empty;
            InvoiceId = string.Empty;
            IsDeleted = 0;
        }

        /// <summary>
        /// Id has no counterpart among Stop's own properties.
        /// </summary>
        public string Id { get; set; }
        public string RouteId { get; set; }
        public string CustomerId { get; set; }
        public string DriverId { get; set; }
        public string SalesOrderId { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// Status stays an int, matching Stop's int Status column.
        /// </summary>
        public int Status { get; set; }
        public string Identifier { get; set; }
        public string Updated { get; set; }
        public string InvoiceId { get; set; }
        public int IsDeleted { get; set; }
    }
}
